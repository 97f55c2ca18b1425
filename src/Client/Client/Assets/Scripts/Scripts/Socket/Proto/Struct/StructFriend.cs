/*
 * Carries one friend-list entry as a protobuf-net message. It has six fields tagged 1 to 6, and
 * each is written on every serialization because all are marked required. An extension slot keeps
 * any fields this class does not declare. The serializer reads and writes through the public
 * properties, so the private fields are plain storage.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructFriend")]
    public class StructFriend : IExtensible
    {
        public StructFriend() {}
        
        private long _roleId;
        /// <summary>
        /// Tag 1 with TwosComplement is a plain varint. A roleId of 300 is written as bytes 08 AC
        /// 02, where 08 marks field 1 with wire type 0. A negative id takes ten bytes after the
        /// tag.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = DataFormat.TwosComplement)]
        public long roleId
        {
          get { return _roleId; }
          set { _roleId = value; }
        }
        private string _role_name;
        [ProtoMember(2, IsRequired = true, Name=@"role_name", DataFormat = DataFormat.Default)]
        public string role_name
        {
          get { return _role_name; }
          set { _role_name = value; }
        }
        private int _profession;
        [ProtoMember(3, IsRequired = true, Name=@"profession", DataFormat = DataFormat.TwosComplement)]
        public int profession
        {
          get { return _profession; }
          set { _profession = value; }
        }
        private int _level;
        [ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
          get { return _level; }
          set { _level = value; }
        }
        private int _is_online;
        /// <summary>
        /// is_online and can_bless are ints rather than bools, and nothing in this class limits
        /// them to 0 or 1.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name=@"is_online", DataFormat = DataFormat.TwosComplement)]
        public int is_online
        {
          get { return _is_online; }
          set { _is_online = value; }
        }
        private int _can_bless;
        [ProtoMember(6, IsRequired = true, Name=@"can_bless", DataFormat = DataFormat.TwosComplement)]
        public int can_bless
        {
          get { return _can_bless; }
          set { _can_bless = value; }
        }
    
    
        /// <summary>
        /// Holds unknown fields from the sender. Extensible.GetExtensionObject creates it only when
        /// createIfMissing is true, so it stays null for messages that carry no extra fields.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
