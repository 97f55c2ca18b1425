/*
 * Wraps a single required long in tag 1, so that one 64-bit number can travel as its own
 * protobuf-net message.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructLong")]
    public class StructLong : IExtensible
    {
        public StructLong() {}
        
        private long _value;
        /// <summary>
        /// Unlike StructInt this field is 64-bit, so values beyond int range survive. A small value
        /// such as 300 still encodes as 08 AC 02.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"value", DataFormat = DataFormat.TwosComplement)]
        public long value
        {
          get { return _value; }
          set { _value = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
