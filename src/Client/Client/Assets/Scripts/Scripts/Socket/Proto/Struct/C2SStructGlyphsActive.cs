/*
 * Declares a protobuf-net message of three required fields: a 64-bit equip_id at tag 1, and 32-bit
 * hole and type ints at tags 2 and 3.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructGlyphsActive")]
    public class C2SStructGlyphsActive : IExtensible
    {
        public C2SStructGlyphsActive() {}
        
        private long _equip_id;
        /// <summary>
        /// Shares its tag and format with equip_id in the other messages here, but each contract is
        /// independent; tags only have to match this message's schema on the peer.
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
        private int _type;
        [ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
          get { return _type; }
          set { _type = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
