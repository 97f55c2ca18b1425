/*
 * Two required varint ints, place_id under tag 1 and state under tag 2.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructPveOperateRoomPlace")]
    public class S2CStructPveOperateRoomPlace : IExtensible
    {
        public S2CStructPveOperateRoomPlace() {}
        
        /// <summary>
        /// IsRequired forces both fields onto the wire even when they are 0, so the smallest
        /// encoding is 08 00 10 00.
        /// </summary>
        private int _place_id;
        [ProtoMember(1, IsRequired = true, Name=@"place_id", DataFormat = DataFormat.TwosComplement)]
        public int place_id
        {
          get { return _place_id; }
          set { _place_id = value; }
        }
        /// <summary>
        /// A negative state would take ten bytes under TwosComplement.
        /// </summary>
        private int _state;
        [ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = DataFormat.TwosComplement)]
        public int state
        {
          get { return _state; }
          set { _state = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
