/*
 * Protobuf record with an int place, an optional StructPlayerInfo sub-message and two required
 * ints named isReday and isOwner. S2CStructPvpRoomEnterDirect and S2CStructPvpRoomPlayerInfos both
 * carry lists of it.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructBattleRoomPlayer")]
    public class StructBattleRoomPlayer : IExtensible
    {
        public StructBattleRoomPlayer() {}
        
        private int _place;
        [ProtoMember(1, IsRequired = true, Name=@"place", DataFormat = DataFormat.TwosComplement)]
        public int place
        {
          get { return _place; }
          set { _place = value; }
        }
        /// <summary>
        /// Unlike the other three fields, this one is optional: null is not written, and a missing
        /// field 2 leaves it null, so a record can carry a place without a player.
        /// </summary>
        private StructPlayerInfo _player = null;
        [ProtoMember(2, IsRequired = false, Name=@"player", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public StructPlayerInfo player
        {
          get { return _player; }
          set { _player = value; }
        }
        /// <summary>
        /// Plain ints rather than bools; this type does not limit the values they hold.
        /// </summary>
        private int _isReday;
        [ProtoMember(3, IsRequired = true, Name=@"isReday", DataFormat = DataFormat.TwosComplement)]
        public int isReday
        {
          get { return _isReday; }
          set { _isReday = value; }
        }
        private int _isOwner;
        [ProtoMember(4, IsRequired = true, Name=@"isOwner", DataFormat = DataFormat.TwosComplement)]
        public int isOwner
        {
          get { return _isOwner; }
          set { _isOwner = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
