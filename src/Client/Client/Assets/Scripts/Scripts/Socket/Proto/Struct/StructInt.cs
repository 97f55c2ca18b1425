/*
 * Wraps a single required int in tag 1, so that one number can travel as a protobuf-net message of
 * its own.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructInt")]
    public class StructInt : IExtensible
    {
        public StructInt() {}
        
        private int _value;
        /// <summary>
        /// A value of 1 encodes as 08 01. A value of -1, as a plain TwosComplement varint, takes
        /// ten bytes after the tag.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"value", DataFormat = DataFormat.TwosComplement)]
        public int value
        {
          get { return _value; }
          set { _value = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
