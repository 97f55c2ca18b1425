/*
 * Holds three required integers, room_id, place_id and state under tags 1 to 3, which protobuf-net
 * encodes as plain varints.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructPveOperateRoomPlace")]
    public class C2SStructPveOperateRoomPlace : IExtensible
    {
        public C2SStructPveOperateRoomPlace() {}
        
        private int _room_id;
        /// <summary>
        /// Tag 1 is this field's identity on the wire: renaming the property is harmless, but
        /// changing the number breaks agreement with the other end.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"room_id", DataFormat = DataFormat.TwosComplement)]
        public int room_id
        {
          get { return _room_id; }
          set { _room_id = value; }
        }
        private int _place_id;
        [ProtoMember(2, IsRequired = true, Name=@"place_id", DataFormat = DataFormat.TwosComplement)]
        public int place_id
        {
          get { return _place_id; }
          set { _place_id = value; }
        }
        private int _state;
        [ProtoMember(3, IsRequired = true, Name=@"state", DataFormat = DataFormat.TwosComplement)]
        public int state
        {
          get { return _state; }
          set { _state = value; }
        }
    
    
        /// <summary>
        /// Storage for unknown tags under IExtensible, left null until something requests it.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
