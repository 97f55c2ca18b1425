/*
 * Declares a protobuf-net message of six required fields: five strings and one 32-bit int,
 * channel, at tag 3. Each field is written on every serialization.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructLogin")]
    public class C2SStructLogin : IExtensible
    {
        public C2SStructLogin() {}
        
        private string _user_name;
        /// <summary>
        /// Strings use DataFormat.Default, which is length-prefixed UTF-8.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"user_name", DataFormat = DataFormat.Default)]
        public string user_name
        {
          get { return _user_name; }
          set { _user_name = value; }
        }
        private string _password;
        [ProtoMember(2, IsRequired = true, Name=@"password", DataFormat = DataFormat.Default)]
        public string password
        {
          get { return _password; }
          set { _password = value; }
        }
        private int _channel;
        /// <summary>
        /// The only numeric field; a negative channel would be encoded as a ten-byte varint.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"channel", DataFormat = DataFormat.TwosComplement)]
        public int channel
        {
          get { return _channel; }
          set { _channel = value; }
        }
        private string _sid;
        /// <summary>
        /// Tags 4 to 6 continue the sequence; a new field must take a fresh tag rather than
        /// renumbering existing ones, or the peer would read values into the wrong fields.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name=@"sid", DataFormat = DataFormat.Default)]
        public string sid
        {
          get { return _sid; }
          set { _sid = value; }
        }
        private string _nick_name;
        [ProtoMember(5, IsRequired = true, Name=@"nick_name", DataFormat = DataFormat.Default)]
        public string nick_name
        {
          get { return _nick_name; }
          set { _nick_name = value; }
        }
        private string _uid;
        [ProtoMember(6, IsRequired = true, Name=@"uid", DataFormat = DataFormat.Default)]
        public string uid
        {
          get { return _uid; }
          set { _uid = value; }
        }
    
    
        /// <summary>
        /// Keeps undeclared fields read from the wire.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
