/*
 * A protobuf-net message with one repeated missions field of StructMissionState entries under tag
 * 1.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructMissions")]
    public class S2CStructMissions : IExtensible
    {
        public S2CStructMissions() {}
        
        /// <summary>
        /// Created up front and filled through the getter, so it is never null and is empty when
        /// tag 1 is absent.
        /// </summary>
        private readonly List<StructMissionState> _missions = new List<StructMissionState>();
        [ProtoMember(1, Name=@"missions", DataFormat = DataFormat.Default)]
        public List<StructMissionState> missions
        {
          get { return _missions; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
