/*
 * Declares a protobuf-net message contract with two required fields, a 64-bit integer and a
 * string. The serializer takes tags and formats from the attributes, and unknown fields met while
 * reading are kept in the extension object.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructAuth")]
    public class C2SStructAuth : IExtensible
    {
        public C2SStructAuth() {}
        
        private long _user_id;
        /// <summary>
        /// Tag 1 is written even when zero.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"user_id", DataFormat = DataFormat.TwosComplement)]
        public long user_id
        {
          get { return _user_id; }
          set { _user_id = value; }
        }
        private string _token;
        [ProtoMember(2, IsRequired = true, Name=@"token", DataFormat = DataFormat.Default)]
        public string token
        {
          get { return _token; }
          set { _token = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
