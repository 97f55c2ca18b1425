/*
 * Describes one gate in a protobuf-net message. Its id, name and newServer value are required tags
 * 1 to 3, and its StructServerInfo entries are repeated tag 4.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructGateInfo")]
    public class StructGateInfo : IExtensible
    {
        public StructGateInfo() {}
        
        private int _gate_id;
        [ProtoMember(1, IsRequired = true, Name=@"gate_id", DataFormat = DataFormat.TwosComplement)]
        public int gate_id
        {
          get { return _gate_id; }
          set { _gate_id = value; }
        }
        private string _gate_name;
        /// <summary>
        /// Strings use DataFormat.Default, which gives a length-prefixed field. A gate_name of
        /// "abc" is written as 12 03 61 62 63, where 12 marks field 2 with wire type 2 and 03 is
        /// the byte length.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"gate_name", DataFormat = DataFormat.Default)]
        public string gate_name
        {
          get { return _gate_name; }
          set { _gate_name = value; }
        }
        private int _newServer;
        [ProtoMember(3, IsRequired = true, Name=@"newServer", DataFormat = DataFormat.TwosComplement)]
        public int newServer
        {
          get { return _newServer; }
          set { _newServer = value; }
        }
        /// <summary>
        /// This list is read-only. As each tag-4 element arrives it is added to the existing
        /// instance, so the property is never null and keeps the wire order.
        /// </summary>
        private readonly List<StructServerInfo> _servers = new List<StructServerInfo>();
        [ProtoMember(4, Name=@"servers", DataFormat = DataFormat.Default)]
        public List<StructServerInfo> servers
        {
          get { return _servers; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
