/*
 * Declares a protobuf-net message with three required integer fields: 64-bit equip_id at tag 1,
 * 32-bit hole at tag 2 and 64-bit item_id at tag 3.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructGlyphsLegacy")]
    public class C2SStructGlyphsLegacy : IExtensible
    {
        public C2SStructGlyphsLegacy() {}
        
        private long _equip_id;
        /// <summary>
        /// Written even when 0, like every required member of this contract.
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
        private long _item_id;
        /// <summary>
        /// Declared long; narrowing it to int would fail or truncate for ids beyond the 32-bit
        /// range.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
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
