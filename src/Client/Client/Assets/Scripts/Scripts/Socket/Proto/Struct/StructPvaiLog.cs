/*
 * Records one log entry as four required fields: type, rank and before_rank as ints in tags 1 to
 * 3, and an opponent string in tag 4.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructPvaiLog")]
    public class StructPvaiLog : IExtensible
    {
        public StructPvaiLog() {}
        
        private int _type;
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
          get { return _type; }
          set { _type = value; }
        }
        private int _rank;
        [ProtoMember(2, IsRequired = true, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
        public int rank
        {
          get { return _rank; }
          set { _rank = value; }
        }
        /// <summary>
        /// Both ranks travel together, and nothing here works out a difference between them. A
        /// before_rank of 12 encodes as 18 0C.
        /// </summary>
        private int _before_rank;
        [ProtoMember(3, IsRequired = true, Name=@"before_rank", DataFormat = DataFormat.TwosComplement)]
        public int before_rank
        {
          get { return _before_rank; }
          set { _before_rank = value; }
        }
        /// <summary>
        /// opponent is length-prefixed in tag 4 with the header byte 22. An empty string writes 22
        /// 00.
        /// </summary>
        private string _opponent;
        [ProtoMember(4, IsRequired = true, Name=@"opponent", DataFormat = DataFormat.Default)]
        public string opponent
        {
          get { return _opponent; }
          set { _opponent = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
