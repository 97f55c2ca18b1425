/*
 * Protobuf message pairing an int afk_call_index with a repeated list of StructReward entries.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructAfkReward")]
    public class StructAfkReward : IExtensible
    {
        public StructAfkReward() {}
        
        /// <summary>
        /// Signed int written as a varint; a value such as 2 takes one byte after its one-byte key.
        /// </summary>
        private int _afk_call_index;
        [ProtoMember(1, IsRequired = true, Name=@"afk_call_index", DataFormat = DataFormat.TwosComplement)]
        public int afk_call_index
        {
          get { return _afk_call_index; }
          set { _afk_call_index = value; }
        }
        /// <summary>
        /// Readonly list that decoding appends to; an empty list and an absent field look the same.
        /// </summary>
        private readonly List<StructReward> _rewards = new List<StructReward>();
        [ProtoMember(2, Name=@"rewards", DataFormat = DataFormat.Default)]
        public List<StructReward> rewards
        {
          get { return _rewards; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
