/*
 * Describes one place as a protobuf-net message: order, status and isMaster as required ints in
 * tags 1 to 3, and a player as an optional StructPlayerInfo in tag 4.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructPveBattleRoomPlace")]
    public class StructPveBattleRoomPlace : IExtensible
    {
        public StructPveBattleRoomPlace() {}
        
        private int _order;
        [ProtoMember(1, IsRequired = true, Name=@"order", DataFormat = DataFormat.TwosComplement)]
        public int order
        {
          get { return _order; }
          set { _order = value; }
        }
        private int _status;
        [ProtoMember(2, IsRequired = true, Name=@"status", DataFormat = DataFormat.TwosComplement)]
        public int status
        {
          get { return _status; }
          set { _status = value; }
        }
        /// <summary>
        /// isMaster is an int, so any value decodes. Nothing here ensures there is only one master
        /// among places.
        /// </summary>
        private int _isMaster;
        [ProtoMember(3, IsRequired = true, Name=@"isMaster", DataFormat = DataFormat.TwosComplement)]
        public int isMaster
        {
          get { return _isMaster; }
          set { _isMaster = value; }
        }
        /// <summary>
        /// This field starts null and is left off the wire while it is null, so a place with no
        /// player is sent as its three required tags alone. Readers must null-check it after
        /// decoding.
        /// </summary>
        private StructPlayerInfo _player = null;
        [ProtoMember(4, IsRequired = false, Name=@"player", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public StructPlayerInfo player
        {
          get { return _player; }
          set { _player = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
