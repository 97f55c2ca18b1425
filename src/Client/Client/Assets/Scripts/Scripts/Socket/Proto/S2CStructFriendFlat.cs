/*
 * Declares five protobuf-net message classes for friend data: two lists of StructFriend, a single
 * friend with its slot index, a status update keyed by id and slot, and an equipment snapshot with
 * a nested bag and four stat values. protobuf-net reads and writes each class from its attributes.
 * Each class keeps an extension object, so fields with unknown tags survive a read and a later
 * write.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructFriendList")]
    public class S2CStructFriendList : IExtensible
    {
        public S2CStructFriendList() {}
        
      /// <summary>
      /// The list is created once and never replaced; protobuf-net adds decoded entries into it, so
      /// callers clear or add items rather than assign a new list, and reading twice into the same
      /// instance appends the second batch.
      /// </summary>
      private readonly List<StructFriend> _friends = new List<StructFriend>();
        /// <summary>
        /// Repeated field: each friend is written as its own length-prefixed entry under tag 0A,
        /// and an empty list writes no bytes, so empty and absent look the same to a reader.
        /// </summary>
        [ProtoMember(1, Name=@"friends", DataFormat = DataFormat.Default)]
        public List<StructFriend> friends
        {
          get { return _friends; }
        }
    
    
       private IExtension extensionObject;
        /// <summary>
        /// Explicit interface method: protobuf-net calls it to store unknown fields, and the helper
        /// creates the store only when createIfMissing is true, otherwise it may return null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
  
    [Serializable, ProtoContract(Name=@"S2CStructFriendApplyList")]
    public class S2CStructFriendApplyList : IExtensible
    {
        public S2CStructFriendApplyList() {}
        
      /// <summary>
      /// Same shape as the friend list above, but the contract name makes it a separate message
      /// type, and the two cannot be told apart from their bytes alone.
      /// </summary>
      private readonly List<StructFriend> _friends = new List<StructFriend>();
        [ProtoMember(1, Name=@"friends", DataFormat = DataFormat.Default)]
        public List<StructFriend> friends
        {
          get { return _friends; }
        }
    
    
       private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
  
    [Serializable, ProtoContract(Name=@"S2CStructFriendApplySuccess")]
    public class S2CStructFriendApplySuccess : IExtensible
    {
        public S2CStructFriendApplySuccess() {}
        
        private StructFriend _friend;
        /// <summary>
        /// Embedded as a length-prefixed submessage under tag 0A, with friend_index following under
        /// tag 10.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"friend", DataFormat = DataFormat.Default)]
        public StructFriend friend
        {
          get { return _friend; }
          set { _friend = value; }
        }
        private int _friend_index;
        [ProtoMember(2, IsRequired = true, Name=@"friend_index", DataFormat = DataFormat.TwosComplement)]
        public int friend_index
        {
          get { return _friend_index; }
          set { _friend_index = value; }
        }
    
    
       private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
  
    [Serializable, ProtoContract(Name=@"S2CStructFriendOnline")]
    public class S2CStructFriendOnline : IExtensible
    {
        public S2CStructFriendOnline() {}
      
        /// <summary>
        /// All five members are required, so even an all-zero update is written in full: five tag
        /// bytes plus five single zero bytes, ten bytes in total.
        /// </summary>
        private long _friend_id;
        [ProtoMember(1, IsRequired = true, Name=@"friend_id", DataFormat = DataFormat.TwosComplement)]
        public long friend_id
        {
          get { return _friend_id; }
          set { _friend_id = value; }
        }
        private int _friend_index;
        [ProtoMember(2, IsRequired = true, Name=@"friend_index", DataFormat = DataFormat.TwosComplement)]
        public int friend_index
        {
          get { return _friend_index; }
          set { _friend_index = value; }
        }
        private int _friend_state;
        [ProtoMember(3, IsRequired = true, Name=@"friend_state", DataFormat = DataFormat.TwosComplement)]
        public int friend_state
        {
          get { return _friend_state; }
          set { _friend_state = value; }
        }
        private int _friend_level;
        [ProtoMember(4, IsRequired = true, Name=@"friend_level", DataFormat = DataFormat.TwosComplement)]
        public int friend_level
        {
          get { return _friend_level; }
          set { _friend_level = value; }
        }
        /// <summary>
        /// Kept as an int on the wire, so any integer the sender writes passes through unchanged;
        /// nothing here limits it to 0 or 1.
        /// </summary>
        private int _can_bless;
        [ProtoMember(5, IsRequired = true, Name=@"can_bless", DataFormat = DataFormat.TwosComplement)]
        public int can_bless
        {
          get { return _can_bless; }
          set { _can_bless = value; }
        }
    
    
       private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
  
    [Serializable, ProtoContract(Name=@"S2CStructFriendEquipInfo")]
    public class S2CStructFriendEquipInfo : IExtensible
    {
        public S2CStructFriendEquipInfo() {}
        
        /// <summary>
        /// Fields 1 to 4 and 6 to 9 are required and always written; only the bag at tag 5 may be
        /// left out.
        /// </summary>
        private long _roleId;
        [ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = DataFormat.TwosComplement)]
        public long roleId
        {
          get { return _roleId; }
          set { _roleId = value; }
        }
        private string _roleName;
        [ProtoMember(2, IsRequired = true, Name=@"roleName", DataFormat = DataFormat.Default)]
        public string roleName
        {
          get { return _roleName; }
          set { _roleName = value; }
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
        /// <summary>
        /// Optional with a null default: a null bag is skipped on write, and a reader that gets no
        /// field 5 leaves it null, so callers check it before use.
        /// </summary>
        private S2CStructBag _bag = null;
        [ProtoMember(5, IsRequired = false, Name=@"bag", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public S2CStructBag bag
        {
          get { return _bag; }
          set { _bag = value; }
        }
        private long _blood;
        /// <summary>
        /// The four stats are longs in plain varint form, so a value past the int range still fits,
        /// while a negative one costs ten bytes.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name=@"blood", DataFormat = DataFormat.TwosComplement)]
        public long blood
        {
          get { return _blood; }
          set { _blood = value; }
        }
        private long _power;
        [ProtoMember(7, IsRequired = true, Name=@"power", DataFormat = DataFormat.TwosComplement)]
        public long power
        {
          get { return _power; }
          set { _power = value; }
        }
        private long _mentality;
        [ProtoMember(8, IsRequired = true, Name=@"mentality", DataFormat = DataFormat.TwosComplement)]
        public long mentality
        {
          get { return _mentality; }
          set { _mentality = value; }
        }
        private long _trick;
        [ProtoMember(9, IsRequired = true, Name=@"trick", DataFormat = DataFormat.TwosComplement)]
        public long trick
        {
          get { return _trick; }
          set { _trick = value; }
        }
    
    
       private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
