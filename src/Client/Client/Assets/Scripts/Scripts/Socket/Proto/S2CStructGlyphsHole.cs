/*
 * Defines two protobuf-net messages about one hole on an item identified by equip_id: one carries
 * the hole's full StructGlyphsHole contents, the other only the hole's index as an int. Both write
 * every member on each serialize.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructGlyphsHole")]
    public class S2CStructGlyphsHole : IExtensible
    {
        public S2CStructGlyphsHole() {}
        
        private long _equip_id;
        [ProtoMember(1, IsRequired = true, Name=@"equip_id", DataFormat = DataFormat.TwosComplement)]
        public long equip_id
        {
          get { return _equip_id; }
          set { _equip_id = value; }
        }
        private StructGlyphsHole _glyphs_hole;
        /// <summary>
        /// Nested message under tag 12, written length-prefixed; here the hole travels as a whole
        /// object, not as an index.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"glyphs_hole", DataFormat = DataFormat.Default)]
        public StructGlyphsHole glyphs_hole
        {
          get { return _glyphs_hole; }
          set { _glyphs_hole = value; }
        }
    
    
       private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
  
    [Serializable, ProtoContract(Name=@"S2CStructGlyphsPutOff")]
    public class S2CStructGlyphsPutOff : IExtensible
    {
        public S2CStructGlyphsPutOff() {}
        
        private long _equip_id;
        [ProtoMember(1, IsRequired = true, Name=@"equip_id", DataFormat = DataFormat.TwosComplement)]
        public long equip_id
        {
          get { return _equip_id; }
          set { _equip_id = value; }
        }
        private int _glyphs_hole;
        /// <summary>
        /// Same field name and tag as the nested hole above but encoded as a varint int, so bytes
        /// from one class do not decode as the other.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"glyphs_hole", DataFormat = DataFormat.TwosComplement)]
        public int glyphs_hole
        {
          get { return _glyphs_hole; }
          set { _glyphs_hole = value; }
        }
    
    
       private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
