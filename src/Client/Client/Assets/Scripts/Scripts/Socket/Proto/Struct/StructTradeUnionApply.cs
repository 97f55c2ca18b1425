/*
 * Defines a protobuf-net message for one apply entry: a role id and role name, a level, an order
 * number and an apply time. All five fields are required and are written even when they are zero.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructTradeUnionApply")]
    public class StructTradeUnionApply : IExtensible
    {
        public StructTradeUnionApply() {}
        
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
        private int _level;
        [ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
          get { return _level; }
          set { _level = value; }
        }
        /// <summary>
        /// order is just an int on the wire, and this class does not sort entries by it, so any
        /// ordering must be done by whoever reads the list.
        /// </summary>
        private int _order;
        [ProtoMember(4, IsRequired = true, Name=@"order", DataFormat = DataFormat.TwosComplement)]
        public int order
        {
          get { return _order; }
          set { _order = value; }
        }
        /// <summary>
        /// applyTime is a signed 64-bit varint, the same type as loginTime in
        /// StructTradeUnionMember but unlike the string createTime of StructTradeUnion.
        /// </summary>
        private long _applyTime;
        [ProtoMember(5, IsRequired = true, Name=@"applyTime", DataFormat = DataFormat.TwosComplement)]
        public long applyTime
        {
          get { return _applyTime; }
          set { _applyTime = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
