/*
 * Protobuf message with an optional StructPvpBattleRoom and a repeated list of
 * StructBattleRoomPlayer entries.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructPvpRoomEnterDirect")]
    public class S2CStructPvpRoomEnterDirect : IExtensible
    {
        public S2CStructPvpRoomEnterDirect() {}
        
        /// <summary>
        /// Optional sub-message: a null value is not written, and if field 1 is absent on receipt
        /// it stays null, so readers must check it before use.
        /// </summary>
        private StructPvpBattleRoom _room = null;
        [ProtoMember(1, IsRequired = false, Name=@"room", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public StructPvpBattleRoom room
        {
          get { return _room; }
          set { _room = value; }
        }
        /// <summary>
        /// Each player is written as its own length-delimited field 2 entry, in list order.
        /// </summary>
        private readonly List<StructBattleRoomPlayer> _players = new List<StructBattleRoomPlayer>();
        [ProtoMember(2, Name=@"players", DataFormat = DataFormat.Default)]
        public List<StructBattleRoomPlayer> players
        {
          get { return _players; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
