/*
 * Holds one required int, error_code, under tag 1.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructErrorCode")]
    public class S2CStructErrorCode : IExtensible
    {
        public S2CStructErrorCode() {}
        
        /// <summary>
        /// Varint on the wire: a code of 5 is sent as bytes 08 05, and a negative code takes ten
        /// bytes under TwosComplement.
        /// </summary>
        private int _error_code;
        [ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = DataFormat.TwosComplement)]
        public int error_code
        {
          get { return _error_code; }
          set { _error_code = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
