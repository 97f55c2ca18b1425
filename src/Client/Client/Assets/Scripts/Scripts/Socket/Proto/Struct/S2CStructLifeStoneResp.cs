/*
 * Holds one repeated int field, seqs, under tag 1.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructLifeStoneResp")]
    public class S2CStructLifeStoneResp : IExtensible
    {
        public S2CStructLifeStoneResp() {}
        
        /// <summary>
        /// Not marked IsPacked, so each int is written with its own key byte 0x08: seqs [3, 7]
        /// encodes as 08 03 08 07.
        /// </summary>
        private readonly List<int> _seqs = new List<int>();
        [ProtoMember(1, Name=@"seqs", DataFormat = DataFormat.TwosComplement)]
        public List<int> seqs
        {
          get { return _seqs; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
