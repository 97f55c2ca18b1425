/*
 * Protobuf record of seventeen required 64-bit values, blood through fightCapacity, numbered 1 to
 * 17 in declaration order. Each field is written on every encode, even when zero.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructFightAttribute")]
    public class StructFightAttribute : IExtensible
    {
        public StructFightAttribute() {}
        
        /// <summary>
        /// Each value is a long sent as a varint: values up to 127 take one byte, 1000 takes two
        /// (0xE8 0x07), and a negative value is sign-extended to ten bytes.
        /// </summary>
        private long _blood;
        [ProtoMember(1, IsRequired = true, Name=@"blood", DataFormat = DataFormat.TwosComplement)]
        public long blood
        {
          get { return _blood; }
          set { _blood = value; }
        }
        private long _power;
        [ProtoMember(2, IsRequired = true, Name=@"power", DataFormat = DataFormat.TwosComplement)]
        public long power
        {
          get { return _power; }
          set { _power = value; }
        }
        /// <summary>
        /// Fields 1 to 4 hold blood, power, mentality and trick; each key fits in one byte because
        /// the number is below 16.
        /// </summary>
        private long _mentality;
        [ProtoMember(3, IsRequired = true, Name=@"mentality", DataFormat = DataFormat.TwosComplement)]
        public long mentality
        {
          get { return _mentality; }
          set { _mentality = value; }
        }
        private long _trick;
        [ProtoMember(4, IsRequired = true, Name=@"trick", DataFormat = DataFormat.TwosComplement)]
        public long trick
        {
          get { return _trick; }
          set { _trick = value; }
        }
        /// <summary>
        /// The fight and defence pairs for common, sorcery and trick use numbers 5 to 10, in
        /// fight-then-defence order. The wire depends only on these numbers, so reordering the
        /// properties is harmless but renumbering is not.
        /// </summary>
        private long _common_fight;
        [ProtoMember(5, IsRequired = true, Name=@"common_fight", DataFormat = DataFormat.TwosComplement)]
        public long common_fight
        {
          get { return _common_fight; }
          set { _common_fight = value; }
        }
        private long _common_defence;
        [ProtoMember(6, IsRequired = true, Name=@"common_defence", DataFormat = DataFormat.TwosComplement)]
        public long common_defence
        {
          get { return _common_defence; }
          set { _common_defence = value; }
        }
        private long _sorcery_fight;
        [ProtoMember(7, IsRequired = true, Name=@"sorcery_fight", DataFormat = DataFormat.TwosComplement)]
        public long sorcery_fight
        {
          get { return _sorcery_fight; }
          set { _sorcery_fight = value; }
        }
        private long _sorcery_defence;
        [ProtoMember(8, IsRequired = true, Name=@"sorcery_defence", DataFormat = DataFormat.TwosComplement)]
        public long sorcery_defence
        {
          get { return _sorcery_defence; }
          set { _sorcery_defence = value; }
        }
        private long _trick_fight;
        [ProtoMember(9, IsRequired = true, Name=@"trick_fight", DataFormat = DataFormat.TwosComplement)]
        public long trick_fight
        {
          get { return _trick_fight; }
          set { _trick_fight = value; }
        }
        private long _trick_defence;
        [ProtoMember(10, IsRequired = true, Name=@"trick_defence", DataFormat = DataFormat.TwosComplement)]
        public long trick_defence
        {
          get { return _trick_defence; }
          set { _trick_defence = value; }
        }
        /// <summary>
        /// hit, dodge, crit and toughness take numbers 11 to 14; as with the rest, a zero is still
        /// written because the field is required.
        /// </summary>
        private long _hit;
        [ProtoMember(11, IsRequired = true, Name=@"hit", DataFormat = DataFormat.TwosComplement)]
        public long hit
        {
          get { return _hit; }
          set { _hit = value; }
        }
        private long _dodge;
        [ProtoMember(12, IsRequired = true, Name=@"dodge", DataFormat = DataFormat.TwosComplement)]
        public long dodge
        {
          get { return _dodge; }
          set { _dodge = value; }
        }
        private long _crit;
        [ProtoMember(13, IsRequired = true, Name=@"crit", DataFormat = DataFormat.TwosComplement)]
        public long crit
        {
          get { return _crit; }
          set { _crit = value; }
        }
        private long _toughness;
        [ProtoMember(14, IsRequired = true, Name=@"toughness", DataFormat = DataFormat.TwosComplement)]
        public long toughness
        {
          get { return _toughness; }
          set { _toughness = value; }
        }
        private long _sunder_armor;
        [ProtoMember(15, IsRequired = true, Name=@"sunder_armor", DataFormat = DataFormat.TwosComplement)]
        public long sunder_armor
        {
          get { return _sunder_armor; }
          set { _sunder_armor = value; }
        }
        /// <summary>
        /// From field 16 on, the key no longer fits in one byte: parry's key is (16 &lt;&lt; 3) | 0
        /// = 128, which as a varint is the two bytes 0x80 0x01.
        /// </summary>
        private long _parry;
        [ProtoMember(16, IsRequired = true, Name=@"parry", DataFormat = DataFormat.TwosComplement)]
        public long parry
        {
          get { return _parry; }
          set { _parry = value; }
        }
        /// <summary>
        /// fightCapacity is its own field 17, with key bytes 0x88 0x01. This type does not compute
        /// it from the other sixteen values, so it holds whatever the sender put there.
        /// </summary>
        private long _fightCapacity;
        [ProtoMember(17, IsRequired = true, Name=@"fightCapacity", DataFormat = DataFormat.TwosComplement)]
        public long fightCapacity
        {
          get { return _fightCapacity; }
          set { _fightCapacity = value; }
        }
    
    
        /// <summary>
        /// Keeps any unknown field numbers, such as those above 17, that arrive during decoding, so
        /// they survive a re-encode; Extensible creates it lazily when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
