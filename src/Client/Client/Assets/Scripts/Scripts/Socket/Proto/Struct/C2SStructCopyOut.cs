/*
 * Declares a protobuf-net message of nine fields: required 32-bit ints at tags 1 to 6, 8 and 9,
 * and a repeated StructMonsterCount list at tag 7. Every scalar is written on each serialization,
 * even at zero, so the peer always receives all eight values. Unknown fields from a newer schema
 * are retained in the extension object and written back out.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructCopyOut")]
    public class C2SStructCopyOut : IExtensible
    {
        public C2SStructCopyOut() {}
        
        private int _copy_id;
        [ProtoMember(1, IsRequired = true, Name=@"copy_id", DataFormat = DataFormat.TwosComplement)]
        public int copy_id
        {
          get { return _copy_id; }
          set { _copy_id = value; }
        }
        private int _type;
        [ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
          get { return _type; }
          set { _type = value; }
        }
        private int _result;
        [ProtoMember(3, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
          get { return _result; }
          set { _result = value; }
        }
        private int _time;
        [ProtoMember(4, IsRequired = true, Name=@"time", DataFormat = DataFormat.TwosComplement)]
        public int time
        {
          get { return _time; }
          set { _time = value; }
        }
        private int _max_combo;
        [ProtoMember(5, IsRequired = true, Name=@"max_combo", DataFormat = DataFormat.TwosComplement)]
        public int max_combo
        {
          get { return _max_combo; }
          set { _max_combo = value; }
        }
        private int _star;
        [ProtoMember(6, IsRequired = true, Name=@"star", DataFormat = DataFormat.TwosComplement)]
        public int star
        {
          get { return _star; }
          set { _star = value; }
        }
        /// <summary>
        /// Tag 7 sits between required scalars; tag numbers, not declaration order, decide field
        /// identity, so renumbering would misread data from the other side.
        /// </summary>
        private readonly List<StructMonsterCount> _monsters = new List<StructMonsterCount>();
        /// <summary>
        /// Each entry is written as its own length-delimited element under tag 7; an empty list
        /// adds nothing.
        /// </summary>
        [ProtoMember(7, Name=@"monsters", DataFormat = DataFormat.Default)]
        public List<StructMonsterCount> monsters
        {
          get { return _monsters; }
        }
        private int _money;
        [ProtoMember(8, IsRequired = true, Name=@"money", DataFormat = DataFormat.TwosComplement)]
        public int money
        {
          get { return _money; }
          set { _money = value; }
        }
        private int _boss_id;
        [ProtoMember(9, IsRequired = true, Name=@"boss_id", DataFormat = DataFormat.TwosComplement)]
        public int boss_id
        {
          get { return _boss_id; }
          set { _boss_id = value; }
        }
    
    
        /// <summary>
        /// Created lazily by Extensible.GetExtensionObject only when createIfMissing is true, so
        /// messages without unknown fields carry no extension storage.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
