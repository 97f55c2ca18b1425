/*
 * Declares a protobuf-net message with one required 32-bit integer at tag 1; the tag number, not
 * the property name, identifies the field on the wire, so it must match the peer's schema.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructBagArrange")]
    public class C2SStructBagArrange : IExtensible
    {
        public C2SStructBagArrange() {}
        
        private int _bag;
        [ProtoMember(1, IsRequired = true, Name=@"bag", DataFormat = DataFormat.TwosComplement)]
        public int bag
        {
          get { return _bag; }
          set { _bag = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
