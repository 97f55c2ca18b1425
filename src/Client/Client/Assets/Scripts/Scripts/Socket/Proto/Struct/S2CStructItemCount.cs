/*
 * A protobuf-net message with a single repeated items field of StructItemCount entries under tag
 * 1.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructItemCount")]
    public class S2CStructItemCount : IExtensible
    {
        public S2CStructItemCount() {}
        
        /// <summary>
        /// Never null; each decoded entry is appended in wire order, so an absent tag 1 leaves the
        /// list empty.
        /// </summary>
        private readonly List<StructItemCount> _items = new List<StructItemCount>();
        [ProtoMember(1, Name=@"items", DataFormat = DataFormat.Default)]
        public List<StructItemCount> items
        {
          get { return _items; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
