/*
 * Carries one repeated list of StructActivityRewards under tag 1, the same element type that
 * S2CActivitys holds under its tag 2.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CNewActivityReward")]
    public class S2CNewActivityReward : IExtensible
    {
        public S2CNewActivityReward() {}
        
        /// <summary>
        /// protobuf-net fills this getter-only list in place, and writes each element as its own
        /// length-delimited entry.
        /// </summary>
        private readonly List<StructActivityRewards> _activityRewards = new List<StructActivityRewards>();
        [ProtoMember(1, Name=@"activityRewards", DataFormat = DataFormat.Default)]
        public List<StructActivityRewards> activityRewards
        {
          get { return _activityRewards; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
