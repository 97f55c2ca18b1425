/*
 * Wraps one required string as field 1, so a single text value can be sent and received as its own
 * protobuf-net message.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructString")]
    public class StructString : IExtensible
    {
        public StructString() {}
        
        private string _value;
        [ProtoMember(1, IsRequired = true, Name=@"value", DataFormat = DataFormat.Default)]
        public string value
        {
          get { return _value; }
          set { _value = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
