/*
 * Three required fields, the 64-bit trade_id, the role_name string and the integer accept, under
 * tags 1 to 3, which protobuf-net attributes map to protobuf bytes.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructTradeUnionAccept")]
    public class C2SStructTradeUnionAccept : IExtensible
    {
        public C2SStructTradeUnionAccept() {}
        
        private long _trade_id;
        /// <summary>
        /// trade_id is a long written as a TwosComplement varint, so ids past the int range keep
        /// their full value.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"trade_id", DataFormat = DataFormat.TwosComplement)]
        public long trade_id
        {
          get { return _trade_id; }
          set { _trade_id = value; }
        }
        private string _role_name;
        [ProtoMember(2, IsRequired = true, Name=@"role_name", DataFormat = DataFormat.Default)]
        public string role_name
        {
          get { return _role_name; }
          set { _role_name = value; }
        }
        private int _accept;
        /// <summary>
        /// accept is a plain integer varint; a value of 0 or 1 costs a single byte after its key.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"accept", DataFormat = DataFormat.TwosComplement)]
        public int accept
        {
          get { return _accept; }
          set { _accept = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
