/*
 * Protobuf message carrying only a repeated list of StructBattleRoomPlayer entries under field 1.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructPvpRoomPlayerInfos")]
    public class S2CStructPvpRoomPlayerInfos : IExtensible
    {
        public S2CStructPvpRoomPlayerInfos() {}
        
        /// <summary>
        /// protobuf-net fills this list in place through the getter; zero players and a missing
        /// field both decode as an empty list.
        /// </summary>
        private readonly List<StructBattleRoomPlayer> _players = new List<StructBattleRoomPlayer>();
        [ProtoMember(1, Name=@"players", DataFormat = DataFormat.Default)]
        public List<StructBattleRoomPlayer> players
        {
          get { return _players; }
        }
        
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
