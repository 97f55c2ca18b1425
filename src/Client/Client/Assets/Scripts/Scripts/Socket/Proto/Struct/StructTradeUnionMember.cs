/*
 * Defines a protobuf-net message for one trade union member: role id, name, role level, an
 * official type code, contribution, an online flag and a login time. StructTradeUnion holds a list
 * of these as repeated field 11, and each member is encoded as a separate length-prefixed entry
 * there. All seven fields are required, so each is written even when it is zero.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructTradeUnionMember")]
    public class StructTradeUnionMember : IExtensible
    {
        public StructTradeUnionMember() {}
        
        private long _roleId;
        [ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = DataFormat.TwosComplement)]
        public long roleId
        {
          get { return _roleId; }
          set { _roleId = value; }
        }
        private string _name;
        [ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
        public string name
        {
          get { return _name; }
          set { _name = value; }
        }
        private int _roleLevel;
        [ProtoMember(3, IsRequired = true, Name=@"roleLevel", DataFormat = DataFormat.TwosComplement)]
        public int roleLevel
        {
          get { return _roleLevel; }
          set { _roleLevel = value; }
        }
        /// <summary>
        /// officialType is a raw int code, and its values are not defined in this class.
        /// </summary>
        private int _officialType;
        [ProtoMember(4, IsRequired = true, Name=@"officialType", DataFormat = DataFormat.TwosComplement)]
        public int officialType
        {
          get { return _officialType; }
          set { _officialType = value; }
        }
        private int _contribution;
        [ProtoMember(5, IsRequired = true, Name=@"contribution", DataFormat = DataFormat.TwosComplement)]
        public int contribution
        {
          get { return _contribution; }
          set { _contribution = value; }
        }
        /// <summary>
        /// isOnline is an int rather than a bool, like isApplied in StructTradeUnion, so a value
        /// other than 0 or 1 passes through unchanged.
        /// </summary>
        private int _isOnline;
        [ProtoMember(6, IsRequired = true, Name=@"isOnline", DataFormat = DataFormat.TwosComplement)]
        public int isOnline
        {
          get { return _isOnline; }
          set { _isOnline = value; }
        }
        /// <summary>
        /// loginTime keeps 64 bits, so a time count larger than 2147483647 still fits, which an int
        /// field could not hold.
        /// </summary>
        private long _loginTime;
        [ProtoMember(7, IsRequired = true, Name=@"loginTime", DataFormat = DataFormat.TwosComplement)]
        public long loginTime
        {
          get { return _loginTime; }
          set { _loginTime = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
