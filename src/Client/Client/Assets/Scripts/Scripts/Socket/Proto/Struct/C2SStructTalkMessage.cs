/*
 * Holds a required integer msg_type and two required strings, message and receive_role_name, under
 * tags 1 to 3, which protobuf-net writes as one varint and two length-prefixed UTF-8 fields.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructTalkMessage")]
    public class C2SStructTalkMessage : IExtensible
    {
        public C2SStructTalkMessage() {}
        
        private int _msg_type;
        [ProtoMember(1, IsRequired = true, Name=@"msg_type", DataFormat = DataFormat.TwosComplement)]
        public int msg_type
        {
          get { return _msg_type; }
          set { _msg_type = value; }
        }
        private string _message;
        [ProtoMember(2, IsRequired = true, Name=@"message", DataFormat = DataFormat.Default)]
        public string message
        {
          get { return _message; }
          set { _message = value; }
        }
        private string _receive_role_name;
        /// <summary>
        /// Tag 3; a string's length prefix counts UTF-8 bytes, so a receiver name of four two-byte
        /// characters gets a prefix of 8.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"receive_role_name", DataFormat = DataFormat.Default)]
        public string receive_role_name
        {
          get { return _receive_role_name; }
          set { _receive_role_name = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
