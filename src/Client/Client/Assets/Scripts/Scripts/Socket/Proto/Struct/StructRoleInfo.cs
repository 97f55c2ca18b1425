/*
 * Defines a protobuf-net message that carries one role's state: identity, level and profession,
 * progress and currency counters, bag and glyph sizes, and two nested messages. Fields 1 to 15 are
 * required, so each is written even when it holds zero or its default. Fields 16 and 17 are
 * optional StructRoleTraining and StructPetInformation sub-messages that stay null when they are
 * absent. Field numbers this class does not declare are kept in the extension object and written
 * back when the object is serialized again.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructRoleInfo")]
    public class StructRoleInfo : IExtensible
    {
        /// <summary>
        /// protobuf-net creates the instance through this parameterless constructor and then sets
        /// each member as its field is read.
        /// </summary>
        public StructRoleInfo() {}
        
        private long _role_id;
        [ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
        public long role_id
        {
          get { return _role_id; }
          set { _role_id = value; }
        }
        /// <summary>
        /// With DataFormat.Default, a string is sent as its UTF-8 byte length followed by the
        /// bytes.
        /// </summary>
        private string _role_name;
        [ProtoMember(2, IsRequired = true, Name=@"role_name", DataFormat = DataFormat.Default)]
        public string role_name
        {
          get { return _role_name; }
          set { _role_name = value; }
        }
        private int _role_level;
        [ProtoMember(3, IsRequired = true, Name=@"role_level", DataFormat = DataFormat.TwosComplement)]
        public int role_level
        {
          get { return _role_level; }
          set { _role_level = value; }
        }
        private int _profession;
        [ProtoMember(4, IsRequired = true, Name=@"profession", DataFormat = DataFormat.TwosComplement)]
        public int profession
        {
          get { return _profession; }
          set { _profession = value; }
        }
        /// <summary>
        /// experience, gold, crystal, ticket and fine_stone are long, while energy, honor and the
        /// size fields are int. Switching a member between int and long keeps the same varint wire
        /// format, but a value above 2147483647 would not fit in an int member.
        /// </summary>
        private long _experience;
        [ProtoMember(5, IsRequired = true, Name=@"experience", DataFormat = DataFormat.TwosComplement)]
        public long experience
        {
          get { return _experience; }
          set { _experience = value; }
        }
        private int _energy;
        [ProtoMember(6, IsRequired = true, Name=@"energy", DataFormat = DataFormat.TwosComplement)]
        public int energy
        {
          get { return _energy; }
          set { _energy = value; }
        }
        private long _gold;
        [ProtoMember(7, IsRequired = true, Name=@"gold", DataFormat = DataFormat.TwosComplement)]
        public long gold
        {
          get { return _gold; }
          set { _gold = value; }
        }
        private long _crystal;
        [ProtoMember(8, IsRequired = true, Name=@"crystal", DataFormat = DataFormat.TwosComplement)]
        public long crystal
        {
          get { return _crystal; }
          set { _crystal = value; }
        }
        private long _ticket;
        [ProtoMember(9, IsRequired = true, Name=@"ticket", DataFormat = DataFormat.TwosComplement)]
        public long ticket
        {
          get { return _ticket; }
          set { _ticket = value; }
        }
        private int _honor;
        [ProtoMember(10, IsRequired = true, Name=@"honor", DataFormat = DataFormat.TwosComplement)]
        public int honor
        {
          get { return _honor; }
          set { _honor = value; }
        }
        private long _fine_stone;
        [ProtoMember(11, IsRequired = true, Name=@"fine_stone", DataFormat = DataFormat.TwosComplement)]
        public long fine_stone
        {
          get { return _fine_stone; }
          set { _fine_stone = value; }
        }
        private int _main_bag_size;
        [ProtoMember(12, IsRequired = true, Name=@"main_bag_size", DataFormat = DataFormat.TwosComplement)]
        public int main_bag_size
        {
          get { return _main_bag_size; }
          set { _main_bag_size = value; }
        }
        private int _gem_bag_size;
        [ProtoMember(13, IsRequired = true, Name=@"gem_bag_size", DataFormat = DataFormat.TwosComplement)]
        public int gem_bag_size
        {
          get { return _gem_bag_size; }
          set { _gem_bag_size = value; }
        }
        private int _glyphs_open_size;
        [ProtoMember(14, IsRequired = true, Name=@"glyphs_open_size", DataFormat = DataFormat.TwosComplement)]
        public int glyphs_open_size
        {
          get { return _glyphs_open_size; }
          set { _glyphs_open_size = value; }
        }
        private int _glyphs_stone;
        [ProtoMember(15, IsRequired = true, Name=@"glyphs_stone", DataFormat = DataFormat.TwosComplement)]
        public int glyphs_stone
        {
          get { return _glyphs_stone; }
          set { _glyphs_stone = value; }
        }
        /// <summary>
        /// An optional sub-message: IsRequired false together with DefaultValue(null) means nothing
        /// is written while it is null. A message without field 16 leaves it null, so readers must
        /// check for null before reading attr0 to attr2.
        /// </summary>
        private StructRoleTraining _training_value = null;
        [ProtoMember(16, IsRequired = false, Name=@"training_value", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public StructRoleTraining training_value
        {
          get { return _training_value; }
          set { _training_value = value; }
        }
        /// <summary>
        /// Follows the same optional rule as training_value: it stays null unless field 17 arrives.
        /// </summary>
        private StructPetInformation _beast = null;
        [ProtoMember(17, IsRequired = false, Name=@"beast", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public StructPetInformation beast
        {
          get { return _beast; }
          set { _beast = value; }
        }
    
    
        /// <summary>
        /// Holds fields whose numbers this class does not declare, so they survive a read followed
        /// by a write. It stays null until the first one is stored.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// This explicit implementation is reachable only through an IExtensible reference. With
        /// createIfMissing false it returns the current store, which may be null; with true it
        /// creates the store first.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
