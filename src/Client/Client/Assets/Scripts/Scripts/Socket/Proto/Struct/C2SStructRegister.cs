/*
 * Two required strings, user_name and password under tags 1 and 2, which protobuf-net writes as
 * length-prefixed UTF-8 fields.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructRegister")]
    public class C2SStructRegister : IExtensible
    {
        public C2SStructRegister() {}
        
        private string _user_name;
        [ProtoMember(1, IsRequired = true, Name=@"user_name", DataFormat = DataFormat.Default)]
        public string user_name
        {
          get { return _user_name; }
          set { _user_name = value; }
        }
        private string _password;
        /// <summary>
        /// Tag 2 follows user_name's tag 1; each string's length prefix is a varint, so values of
        /// up to 127 UTF-8 bytes need one prefix byte.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"password", DataFormat = DataFormat.Default)]
        public string password
        {
          get { return _password; }
          set { _password = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
