/*
 * Declares a protobuf-net message whose only field is a required 32-bit int, money, at tag 1.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructPayOrder")]
    public class C2SStructPayOrder : IExtensible
    {
        public C2SStructPayOrder() {}
        
        private int _money;
        /// <summary>
        /// A 32-bit int caps the value at int.MaxValue; a negative amount would still encode, as a
        /// ten-byte varint.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"money", DataFormat = DataFormat.TwosComplement)]
        public int money
        {
          get { return _money; }
          set { _money = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
