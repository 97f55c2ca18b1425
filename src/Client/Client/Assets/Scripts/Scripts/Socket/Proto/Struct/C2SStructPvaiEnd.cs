/*
 * Holds the single integer result, which protobuf-net reads from and writes to required field 1 of
 * the message named C2SStructPvaiEnd through the attributes.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructPvaiEnd")]
    public class C2SStructPvaiEnd : IExtensible
    {
        public C2SStructPvaiEnd() {}
        
        private int _result;
        /// <summary>
        /// IsRequired forces the value onto the wire even when it is 0, instead of leaving it out
        /// as a default.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
          get { return _result; }
          set { _result = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
