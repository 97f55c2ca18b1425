/*
 * Describes a player as a protobuf-net message. It has eight required scalar fields in tags 1 to 8
 * and two optional nested messages, beast and fight_attr, in tags 9 and 10. The nested members
 * start as new instances, so a default-constructed object already serializes both of them.
 * StructPvaiPlayer and StructPveBattleRoomPlace embed this type as an optional field.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructPlayerInfo")]
    public class StructPlayerInfo : IExtensible
    {
        public StructPlayerInfo() {}
        
        /// <summary>
        /// role_id is a long while the other scalars are ints. A role_id of 300 encodes as 08 AC
        /// 02.
        /// </summary>
        private long _role_id;
        [ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
        public long role_id
        {
          get { return _role_id; }
          set { _role_id = value; }
        }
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
        private int _honor;
        [ProtoMember(5, IsRequired = true, Name=@"honor", DataFormat = DataFormat.TwosComplement)]
        public int honor
        {
          get { return _honor; }
          set { _honor = value; }
        }
        /// <summary>
        /// body, weapon and fashion_id are plain ints. This class gives them no meaning and checks
        /// no range.
        /// </summary>
        private int _body;
        [ProtoMember(6, IsRequired = true, Name=@"body", DataFormat = DataFormat.TwosComplement)]
        public int body
        {
          get { return _body; }
          set { _body = value; }
        }
        private int _weapon;
        [ProtoMember(7, IsRequired = true, Name=@"weapon", DataFormat = DataFormat.TwosComplement)]
        public int weapon
        {
          get { return _weapon; }
          set { _weapon = value; }
        }
        private int _fashion_id;
        [ProtoMember(8, IsRequired = true, Name=@"fashion_id", DataFormat = DataFormat.TwosComplement)]
        public int fashion_id
        {
          get { return _fashion_id; }
          set { _fashion_id = value; }
        }
        /// <summary>
        /// This field is optional, but it starts as a new instance and has no DefaultValue(null).
        /// So it is non-null after construction and is written as a tag-9 sub-message unless a
        /// caller sets it to null. A missing tag 9 on input leaves the empty instance in place.
        /// </summary>
        private StructPetInformation _beast = new StructPetInformation();
        [ProtoMember(9, IsRequired = false, Name=@"beast", DataFormat = DataFormat.Default)]
        public StructPetInformation beast
        {
          get { return _beast; }
          set { _beast = value; }
        }
        /// <summary>
        /// Tag 10 follows the same pattern, so callers can read fight_attr without a null check
        /// unless they assign null themselves.
        /// </summary>
        private StructFightAttribute _fight_attr = new StructFightAttribute();
        [ProtoMember(10, IsRequired = false, Name=@"fight_attr", DataFormat = DataFormat.Default)]
        public StructFightAttribute fight_attr
        {
          get { return _fight_attr; }
          set { _fight_attr = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
