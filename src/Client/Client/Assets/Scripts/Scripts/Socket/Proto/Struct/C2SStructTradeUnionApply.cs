/*
 * A required 64-bit trade_id under tag 1 and a required integer flag under tag 2, serialized by
 * protobuf-net.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructTradeUnionApply")]
    public class C2SStructTradeUnionApply : IExtensible
    {
        public C2SStructTradeUnionApply() {}
        
        private long _trade_id;
        [ProtoMember(1, IsRequired = true, Name=@"trade_id", DataFormat = DataFormat.TwosComplement)]
        public long trade_id
        {
          get { return _trade_id; }
          set { _trade_id = value; }
        }
        private int _flag;
        /// <summary>
        /// Because flag is required, 0 is written explicitly; with TwosComplement, a negative flag
        /// is sign-extended into a ten-byte varint.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"flag", DataFormat = DataFormat.TwosComplement)]
        public int flag
        {
          get { return _flag; }
          set { _flag = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
