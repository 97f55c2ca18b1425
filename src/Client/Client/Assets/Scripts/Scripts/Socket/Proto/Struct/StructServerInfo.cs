/*
 * Defines a protobuf-net message for one server entry: a numeric id, a display name, an address
 * string, a role count, a description, and two ints for state and recommend. All seven fields are
 * required, so each is written even when it holds zero. The numeric fields use varints, and the
 * text fields are length-prefixed UTF-8.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructServerInfo")]
    public class StructServerInfo : IExtensible
    {
        public StructServerInfo() {}
        
        private int _server_id;
        [ProtoMember(1, IsRequired = true, Name=@"server_id", DataFormat = DataFormat.TwosComplement)]
        public int server_id
        {
          get { return _server_id; }
          set { _server_id = value; }
        }
        private string _server_name;
        [ProtoMember(2, IsRequired = true, Name=@"server_name", DataFormat = DataFormat.Default)]
        public string server_name
        {
          get { return _server_name; }
          set { _server_name = value; }
        }
        /// <summary>
        /// server_ip travels as plain text, and this class neither parses nor checks it, so an
        /// empty or malformed address reaches the caller unchanged.
        /// </summary>
        private string _server_ip;
        [ProtoMember(3, IsRequired = true, Name=@"server_ip", DataFormat = DataFormat.Default)]
        public string server_ip
        {
          get { return _server_ip; }
          set { _server_ip = value; }
        }
        private int _roles;
        [ProtoMember(4, IsRequired = true, Name=@"roles", DataFormat = DataFormat.TwosComplement)]
        public int roles
        {
          get { return _roles; }
          set { _roles = value; }
        }
        private string _desc;
        [ProtoMember(5, IsRequired = true, Name=@"desc", DataFormat = DataFormat.Default)]
        public string desc
        {
          get { return _desc; }
          set { _desc = value; }
        }
        /// <summary>
        /// state and recommend are raw ints with no meaning defined here, and any value, including
        /// a negative one, decodes without error.
        /// </summary>
        private int _state;
        [ProtoMember(6, IsRequired = true, Name=@"state", DataFormat = DataFormat.TwosComplement)]
        public int state
        {
          get { return _state; }
          set { _state = value; }
        }
        private int _recommend;
        [ProtoMember(7, IsRequired = true, Name=@"recommend", DataFormat = DataFormat.TwosComplement)]
        public int recommend
        {
          get { return _recommend; }
          set { _recommend = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
