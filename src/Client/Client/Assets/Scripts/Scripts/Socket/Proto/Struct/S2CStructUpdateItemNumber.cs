/*
 * Protobuf message pairing a 64-bit item id with an int count, both required.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructUpdateItemNumber")]
    public class S2CStructUpdateItemNumber : IExtensible
    {
        public S2CStructUpdateItemNumber() {}
        
        private long _id;
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public long id
        {
          get { return _id; }
          set { _id = value; }
        }
        /// <summary>
        /// Count is a signed 32-bit int written as a varint: 3 takes one byte, 300 takes two, and a
        /// negative count is sign-extended to ten bytes.
        /// </summary>
        private int _count;
        [ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
        public int count
        {
          get { return _count; }
          set { _count = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
