/*
 * Declares a protobuf-net message with one required 32-bit int, mall_id, at tag 1.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructMallBuy")]
    public class C2SStructMallBuy : IExtensible
    {
        public C2SStructMallBuy() {}
        
        private int _mall_id;
        /// <summary>
        /// Required, so mall_id 0 is serialized explicitly; values 0 to 127 take one varint byte.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"mall_id", DataFormat = DataFormat.TwosComplement)]
        public int mall_id
        {
          get { return _mall_id; }
          set { _mall_id = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
