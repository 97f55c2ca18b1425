/*
 * Declares a protobuf-net message with one required 32-bit int, slot, at tag 1.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructLifeStoneSell")]
    public class C2SStructLifeStoneSell : IExtensible
    {
        public C2SStructLifeStoneSell() {}
        
        private int _slot;
        /// <summary>
        /// Written even at 0, and as a ten-byte varint if negative, because TwosComplement is the
        /// plain varint form.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"slot", DataFormat = DataFormat.TwosComplement)]
        public int slot
        {
          get { return _slot; }
          set { _slot = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
