/*
 * Holds two repeated lists, activitys of StructActivityInfo under tag 1 and activityRewards of
 * StructActivityRewards under tag 2. While reading, protobuf-net fills them by adding to the lists
 * that already exist from construction.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CActivitys")]
    public class S2CActivitys : IExtensible
    {
        public S2CActivitys() {}
        
        /// <summary>
        /// Readonly with only a getter, so callers and the deserializer both add to this same
        /// instance; an empty list writes nothing for tag 1.
        /// </summary>
        private readonly List<StructActivityInfo> _activitys = new List<StructActivityInfo>();
        [ProtoMember(1, Name=@"activitys", DataFormat = DataFormat.Default)]
        public List<StructActivityInfo> activitys
        {
          get { return _activitys; }
        }
        private readonly List<StructActivityRewards> _activityRewards = new List<StructActivityRewards>();
        [ProtoMember(2, Name=@"activityRewards", DataFormat = DataFormat.Default)]
        public List<StructActivityRewards> activityRewards
        {
          get { return _activityRewards; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
