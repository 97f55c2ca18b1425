/*
 * Declares a protobuf-net message with a required 64-bit item_id at tag 1 and a required 32-bit
 * slot at tag 2.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructItemSell")]
    public class C2SStructItemSell : IExtensible
    {
        public C2SStructItemSell() {}
        
        private long _item_id;
        [ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
        public long item_id
        {
          get { return _item_id; }
          set { _item_id = value; }
        }
        private int _slot;
        /// <summary>
        /// slot is written even when 0, so 0 reaches the peer as an explicit value rather than an
        /// absent field.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"slot", DataFormat = DataFormat.TwosComplement)]
        public int slot
        {
          get { return _slot; }
          set { _slot = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
