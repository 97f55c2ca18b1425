/*
 * Defines a protobuf-net message for one trade union: id, name, notice text, a role id and role
 * name, level, experience, a current count, a creation time, an applied flag, and a repeated list
 * of StructTradeUnionMember entries. Fields 1 to 10 are required and always written. Field 11
 * appears once per member and is absent when the list is empty.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructTradeUnion")]
    public class StructTradeUnion : IExtensible
    {
        public StructTradeUnion() {}
        
        private long _id;
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public long id
        {
          get { return _id; }
          set { _id = value; }
        }
        private string _name;
        [ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
        public string name
        {
          get { return _name; }
          set { _name = value; }
        }
        private string _notice;
        [ProtoMember(3, IsRequired = true, Name=@"notice", DataFormat = DataFormat.Default)]
        public string notice
        {
          get { return _notice; }
          set { _notice = value; }
        }
        private long _roleId;
        [ProtoMember(4, IsRequired = true, Name=@"roleId", DataFormat = DataFormat.TwosComplement)]
        public long roleId
        {
          get { return _roleId; }
          set { _roleId = value; }
        }
        private string _roleName;
        [ProtoMember(5, IsRequired = true, Name=@"roleName", DataFormat = DataFormat.Default)]
        public string roleName
        {
          get { return _roleName; }
          set { _roleName = value; }
        }
        private int _level;
        [ProtoMember(6, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
          get { return _level; }
          set { _level = value; }
        }
        private long _exp;
        [ProtoMember(7, IsRequired = true, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
        public long exp
        {
          get { return _exp; }
          set { _exp = value; }
        }
        /// <summary>
        /// currentCount is a separate field and is not derived from tradeUnionMember.Count, so the
        /// two values can disagree.
        /// </summary>
        private int _currentCount;
        [ProtoMember(8, IsRequired = true, Name=@"currentCount", DataFormat = DataFormat.TwosComplement)]
        public int currentCount
        {
          get { return _currentCount; }
          set { _currentCount = value; }
        }
        /// <summary>
        /// createTime is a string, while applyTime in StructTradeUnionApply and loginTime in
        /// StructTradeUnionMember are longs, so times from these messages need different handling.
        /// </summary>
        private string _createTime;
        [ProtoMember(9, IsRequired = true, Name=@"createTime", DataFormat = DataFormat.Default)]
        public string createTime
        {
          get { return _createTime; }
          set { _createTime = value; }
        }
        /// <summary>
        /// isApplied is an int rather than a bool, so any value, not only 0 or 1, decodes
        /// unchanged.
        /// </summary>
        private int _isApplied;
        [ProtoMember(10, IsRequired = true, Name=@"isApplied", DataFormat = DataFormat.TwosComplement)]
        public int isApplied
        {
          get { return _isApplied; }
          set { _isApplied = value; }
        }
        /// <summary>
        /// The list has no setter, so protobuf-net adds decoded members to it. Decoding into an
        /// instance that already holds members appends to them instead of replacing them.
        /// </summary>
        private readonly List<StructTradeUnionMember> _tradeUnionMember = new List<StructTradeUnionMember>();
        [ProtoMember(11, Name=@"tradeUnionMember", DataFormat = DataFormat.Default)]
        public List<StructTradeUnionMember> tradeUnionMember
        {
          get { return _tradeUnionMember; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
