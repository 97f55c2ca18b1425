/*
 * Carries the hole and glyphsId values as required tags 1 and 2, and a repeated list of
 * StructGlyphsInfo records in tag 3, as one protobuf-net message.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructGlyphsHole")]
    public class StructGlyphsHole : IExtensible
    {
        public StructGlyphsHole() {}
        
        private int _hole;
        [ProtoMember(1, IsRequired = true, Name=@"hole", DataFormat = DataFormat.TwosComplement)]
        public int hole
        {
          get { return _hole; }
          set { _hole = value; }
        }
        private int _glyphsId;
        [ProtoMember(2, IsRequired = true, Name=@"glyphsId", DataFormat = DataFormat.TwosComplement)]
        public int glyphsId
        {
          get { return _glyphsId; }
          set { _glyphsId = value; }
        }
        /// <summary>
        /// Each StructGlyphsInfo is written as its own length-delimited tag-3 entry in list order.
        /// Decoding appends them in the order received, so the list order matches the wire order.
        /// The getter-only list is never null.
        /// </summary>
        private readonly List<StructGlyphsInfo> _glyphs_infos = new List<StructGlyphsInfo>();
        [ProtoMember(3, Name=@"glyphs_infos", DataFormat = DataFormat.Default)]
        public List<StructGlyphsInfo> glyphs_infos
        {
          get { return _glyphs_infos; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
