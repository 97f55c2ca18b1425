/*
 * Declares a protobuf-net message carrying one required 64-bit item_id at tag 1.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructItemDestroy")]
    public class C2SStructItemDestroy : IExtensible
    {
        public C2SStructItemDestroy() {}
        
        private long _item_id;
        /// <summary>
        /// TwosComplement encodes the long as a plain varint: one byte up to 127, and ten bytes for
        /// any negative value.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
        public long item_id
        {
          get { return _item_id; }
          set { _item_id = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
