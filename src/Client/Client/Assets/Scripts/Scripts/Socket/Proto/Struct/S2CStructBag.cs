/*
 * A protobuf-net message whose only content is a repeated items field of S2CStructBagAddItem
 * entries under tag 1.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructBag")]
    public class S2CStructBag : IExtensible
    {
        public S2CStructBag() {}
        
        /// <summary>
        /// Never null: decoded entries are appended in wire order, and a payload with no tag 1
        /// leaves the list empty.
        /// </summary>
        private readonly List<S2CStructBagAddItem> _items = new List<S2CStructBagAddItem>();
        [ProtoMember(1, Name=@"items", DataFormat = DataFormat.Default)]
        public List<S2CStructBagAddItem> items
        {
          get { return _items; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
