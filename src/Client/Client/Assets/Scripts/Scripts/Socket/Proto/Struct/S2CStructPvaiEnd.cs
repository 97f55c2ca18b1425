/*
 * Required ints result, rank and before_rank, a required string opponent, and a repeated list of
 * StructReward entries, under tags 1 to 5. The scalars are set through setters and rewards is
 * filled through its getter during decoding.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructPvaiEnd")]
    public class S2CStructPvaiEnd : IExtensible
    {
        public S2CStructPvaiEnd() {}
        
        /// <summary>
        /// A varint under key 0x08; a result of 1 encodes as bytes 08 01.
        /// </summary>
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
          get { return _result; }
          set { _result = value; }
        }
        private int _rank;
        [ProtoMember(2, IsRequired = true, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
        public int rank
        {
          get { return _rank; }
          set { _rank = value; }
        }
        /// <summary>
        /// Sent as its own field, independent of rank; nothing here derives one from the other, so
        /// a before_rank of 12 and a rank of 9 arrive unchanged as two values.
        /// </summary>
        private int _before_rank;
        [ProtoMember(3, IsRequired = true, Name=@"before_rank", DataFormat = DataFormat.TwosComplement)]
        public int before_rank
        {
          get { return _before_rank; }
          set { _before_rank = value; }
        }
        /// <summary>
        /// No initializer, so opponent is null on a new instance until it is set or decoded.
        /// </summary>
        private string _opponent;
        [ProtoMember(4, IsRequired = true, Name=@"opponent", DataFormat = DataFormat.Default)]
        public string opponent
        {
          get { return _opponent; }
          set { _opponent = value; }
        }
        /// <summary>
        /// Never null; each reward is appended in wire order, and the list is empty when tag 5 is
        /// absent.
        /// </summary>
        private readonly List<StructReward> _rewards = new List<StructReward>();
        [ProtoMember(5, Name=@"rewards", DataFormat = DataFormat.Default)]
        public List<StructReward> rewards
        {
          get { return _rewards; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
