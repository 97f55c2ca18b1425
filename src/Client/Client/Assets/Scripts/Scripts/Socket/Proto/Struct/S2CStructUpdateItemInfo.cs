/*
 * Protobuf message pairing a 64-bit item id with a string payload named data.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructUpdateItemInfo")]
    public class S2CStructUpdateItemInfo : IExtensible
    {
        public S2CStructUpdateItemInfo() {}
        
        /// <summary>
        /// Field 1, a signed varint; ids above 127 take more than one byte.
        /// </summary>
        private long _id;
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public long id
        {
          get { return _id; }
          set { _id = value; }
        }
        /// <summary>
        /// Carried as a length-prefixed UTF-8 string; this type does not parse or check its
        /// contents.
        /// </summary>
        private string _data;
        [ProtoMember(2, IsRequired = true, Name=@"data", DataFormat = DataFormat.Default)]
        public string data
        {
          get { return _data; }
          set { _data = value; }
        }
        
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
