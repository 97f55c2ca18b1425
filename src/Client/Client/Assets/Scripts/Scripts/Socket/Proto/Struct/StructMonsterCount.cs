/*
 * Pairs a monster_id with a count as two required ints in tags 1 and 2 of one protobuf-net
 * message.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructMonsterCount")]
    public class StructMonsterCount : IExtensible
    {
        public StructMonsterCount() {}
        
        private int _monster_id;
        [ProtoMember(1, IsRequired = true, Name=@"monster_id", DataFormat = DataFormat.TwosComplement)]
        public int monster_id
        {
          get { return _monster_id; }
          set { _monster_id = value; }
        }
        /// <summary>
        /// Both fields are always written. A count of 0 still sends the two bytes 10 00 after the
        /// id, and a negative count costs ten bytes.
        /// </summary>
        private int _count;
        [ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
        public int count
        {
          get { return _count; }
          set { _count = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
