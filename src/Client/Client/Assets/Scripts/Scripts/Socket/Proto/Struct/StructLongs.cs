/*
 * Wraps a repeated list of longs in tag 1, the list counterpart of StructLong.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructLongs")]
    public class StructLongs : IExtensible
    {
        public StructLongs() {}
        
        private readonly List<long> _values = new List<long>();
        /// <summary>
        /// No IsPacked is set, so each element goes out as its own tagged varint. Values 1 and 2
        /// become 08 01 08 02, and an empty list writes no bytes.
        /// </summary>
        [ProtoMember(1, Name=@"values", DataFormat = DataFormat.TwosComplement)]
        public List<long> values
        {
          get { return _values; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
