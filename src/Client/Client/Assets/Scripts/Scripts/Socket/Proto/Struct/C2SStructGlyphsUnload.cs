/*
 * Declares a protobuf-net message of three required fields: a 64-bit equip_id at tag 1, and 32-bit
 * hole and slot at tags 2 and 3.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructGlyphsUnload")]
    public class C2SStructGlyphsUnload : IExtensible
    {
        public C2SStructGlyphsUnload() {}
        
        private long _equip_id;
        /// <summary>
        /// Like every IsRequired member here, this field is emitted on each serialization
        /// regardless of value.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"equip_id", DataFormat = DataFormat.TwosComplement)]
        public long equip_id
        {
          get { return _equip_id; }
          set { _equip_id = value; }
        }
        private int _hole;
        [ProtoMember(2, IsRequired = true, Name=@"hole", DataFormat = DataFormat.TwosComplement)]
        public int hole
        {
          get { return _hole; }
          set { _hole = value; }
        }
        private int _slot;
        [ProtoMember(3, IsRequired = true, Name=@"slot", DataFormat = DataFormat.TwosComplement)]
        public int slot
        {
          get { return _slot; }
          set { _slot = value; }
        }
    
    
        /// <summary>
        /// Backs IExtensible; unknown fields read from the wire are stored here instead of being
        /// discarded.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
