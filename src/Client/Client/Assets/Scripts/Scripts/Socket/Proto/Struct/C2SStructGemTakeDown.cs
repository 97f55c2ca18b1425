/*
 * Declares a protobuf-net message holding a required 64-bit id at tag 1 and a required 32-bit
 * index at tag 2.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructGemTakeDown")]
    public class C2SStructGemTakeDown : IExtensible
    {
        public C2SStructGemTakeDown() {}
        
        private long _equip_id;
        /// <summary>
        /// A long with TwosComplement uses the full 64-bit varint range, so ids above int.MaxValue
        /// round-trip intact.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"equip_id", DataFormat = DataFormat.TwosComplement)]
        public long equip_id
        {
          get { return _equip_id; }
          set { _equip_id = value; }
        }
        private int _index;
        /// <summary>
        /// Written even when 0, so index 0 is sent explicitly.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"index", DataFormat = DataFormat.TwosComplement)]
        public int index
        {
          get { return _index; }
          set { _index = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
