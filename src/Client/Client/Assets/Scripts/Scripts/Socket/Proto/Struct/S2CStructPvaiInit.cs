/*
 * A protobuf-net message with one repeated players field of StructPvaiPlayer entries under tag 1.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructPvaiInit")]
    public class S2CStructPvaiInit : IExtensible
    {
        public S2CStructPvaiInit() {}
        
        /// <summary>
        /// Created up front and filled through the getter, so it is never null and is empty if no
        /// players are sent.
        /// </summary>
        private readonly List<StructPvaiPlayer> _players = new List<StructPvaiPlayer>();
        [ProtoMember(1, Name=@"players", DataFormat = DataFormat.Default)]
        public List<StructPvaiPlayer> players
        {
          get { return _players; }
        }
        
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
