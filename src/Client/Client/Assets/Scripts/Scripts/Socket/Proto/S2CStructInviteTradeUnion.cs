/*
 * Declares protobuf-net message classes for a trade union: the created union, a list of unions, an
 * invite naming a role and a union, a notice change, a kick, a quit, member and apply lists, an
 * apply result, a refused invite and a deleted apply. Scalar members are all required and go out
 * on every write; list members are read-only and filled in place by protobuf-net. Each class holds
 * its own extension object, so fields it does not declare are kept on read and written back out.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructCreateTradeUnionResp")]
    public class S2CStructCreateTradeUnionResp : IExtensible
    {
        /// <summary>
        /// The public parameterless constructor lets protobuf-net create the instance before it
        /// fills members while reading.
        /// </summary>
        public S2CStructCreateTradeUnionResp() {}
        
        private StructTradeUnion _tradeUnion;
        /// <summary>
        /// The whole union is embedded as a length-prefixed submessage under tag 0A.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"tradeUnion", DataFormat = DataFormat.Default)]
        public StructTradeUnion tradeUnion
        {
          get { return _tradeUnion; }
          set { _tradeUnion = value; }
        }
    
    
       private IExtension extensionObject;
        /// <summary>
        /// Reached only through IExtensible; protobuf-net uses it to park fields whose tags are not
        /// declared above.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
  
    [Serializable, ProtoContract(Name=@"S2CStructTradeUnionList")]
    public class S2CStructTradeUnionList : IExtensible
    {
        public S2CStructTradeUnionList() {}
        
      /// <summary>
      /// Filled in place during a read, one entry per repeated tag 0A field; list order is the
      /// order the entries arrived.
      /// </summary>
      private readonly List<StructTradeUnion> _tradeUnions = new List<StructTradeUnion>();
        [ProtoMember(1, Name=@"tradeUnions", DataFormat = DataFormat.Default)]
        public List<StructTradeUnion> tradeUnions
        {
          get { return _tradeUnions; }
        }
    
    
       private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
  
    [Serializable, ProtoContract(Name=@"S2CStructInviteTradeUnion")]
    public class S2CStructInviteTradeUnion : IExtensible
    {
        public S2CStructInviteTradeUnion() {}
        
        private string _roleName;
        /// <summary>
        /// Both names are length-prefixed UTF-8 strings; the union id between them is a varint, so
        /// an id of 5 spends two bytes on that field: tag 10 and value 05.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"roleName", DataFormat = DataFormat.Default)]
        public string roleName
        {
          get { return _roleName; }
          set { _roleName = value; }
        }
        private long _tradeId;
        [ProtoMember(2, IsRequired = true, Name=@"tradeId", DataFormat = DataFormat.TwosComplement)]
        public long tradeId
        {
          get { return _tradeId; }
          set { _tradeId = value; }
        }
        private string _tradeName;
        [ProtoMember(3, IsRequired = true, Name=@"tradeName", DataFormat = DataFormat.Default)]
        public string tradeName
        {
          get { return _tradeName; }
          set { _tradeName = value; }
        }
    
    
       private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
  
    [Serializable, ProtoContract(Name=@"S2CStructTradeUnionUpdateNotice")]
    public class S2CStructTradeUnionUpdateNotice : IExtensible
    {
        public S2CStructTradeUnionUpdateNotice() {}
        
        private string _notice;
        /// <summary>
        /// Tag 0A carries the notice text and tag 12 the role name; each string costs a tag byte, a
        /// length byte and its UTF-8 bytes while under 128 bytes long.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"notice", DataFormat = DataFormat.Default)]
        public string notice
        {
          get { return _notice; }
          set { _notice = value; }
        }
        private string _roleName;
        [ProtoMember(2, IsRequired = true, Name=@"roleName", DataFormat = DataFormat.Default)]
        public string roleName
        {
          get { return _roleName; }
          set { _roleName = value; }
        }
    
    
       private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
  
    [Serializable, ProtoContract(Name=@"S2CStructTradeUnionKickRole")]
    public class S2CStructTradeUnionKickRole : IExtensible
    {
        public S2CStructTradeUnionKickRole() {}
        
        private long _roleId;
        /// <summary>
        /// Two longs at tags 1 and 2; ids of 1 and 2 take four bytes in all, 08 01 10 02.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = DataFormat.TwosComplement)]
        public long roleId
        {
          get { return _roleId; }
          set { _roleId = value; }
        }
        private long _kickedRoleId;
        /// <summary>
        /// Tag numbers, not property order, decide which id a reader fills, so the two ids must
        /// keep tags 1 and 2 on both sides.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"kickedRoleId", DataFormat = DataFormat.TwosComplement)]
        public long kickedRoleId
        {
          get { return _kickedRoleId; }
          set { _kickedRoleId = value; }
        }
    
    
       private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
  
    [Serializable, ProtoContract(Name=@"S2CStructTradeUnionExamineResp")]
    public class S2CStructTradeUnionExamineResp : IExtensible
    {
        public S2CStructTradeUnionExamineResp() {}
        
      /// <summary>
      /// Read-only list, so callers clear it rather than replace it; an empty list is not written
      /// at all.
      /// </summary>
      private readonly List<StructTradeUnionMember> _member = new List<StructTradeUnionMember>();
        /// <summary>
        /// Each StructTradeUnionMember is a length-prefixed submessage under tag 0A.
        /// </summary>
        [ProtoMember(1, Name=@"member", DataFormat = DataFormat.Default)]
        public List<StructTradeUnionMember> member
        {
          get { return _member; }
        }
    
    
       private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
  
    [Serializable, ProtoContract(Name=@"S2CStructQuitTradeUnion")]
    public class S2CStructQuitTradeUnion : IExtensible
    {
        public S2CStructQuitTradeUnion() {}
        
        private long _roleId;
        /// <summary>
        /// Only one member, and it is required, so the smallest encoding is two bytes: 08 and 00
        /// for a role id of zero.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = DataFormat.TwosComplement)]
        public long roleId
        {
          get { return _roleId; }
          set { _roleId = value; }
        }
    
    
       private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
  
    [Serializable, ProtoContract(Name=@"S2CStructTradeUnionApplyList")]
    public class S2CStructTradeUnionApplyList : IExtensible
    {
        public S2CStructTradeUnionApplyList() {}
        
      /// <summary>
      /// Apply entries arrive as repeated tag 0A submessages and are appended to this list in
      /// arrival order.
      /// </summary>
      private readonly List<StructTradeUnionApply> _applies = new List<StructTradeUnionApply>();
        [ProtoMember(1, Name=@"applies", DataFormat = DataFormat.Default)]
        public List<StructTradeUnionApply> applies
        {
          get { return _applies; }
        }
    
    
       private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
  
    [Serializable, ProtoContract(Name=@"S2CStructTradeUnionApplySuccess")]
    public class S2CStructTradeUnionApplySuccess : IExtensible
    {
        public S2CStructTradeUnionApplySuccess() {}
        
        private long _tradeId;
        /// <summary>
        /// tradeId and flag are both required; a zero flag is still sent, as 10 00.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"tradeId", DataFormat = DataFormat.TwosComplement)]
        public long tradeId
        {
          get { return _tradeId; }
          set { _tradeId = value; }
        }
        private int _flag;
        /// <summary>
        /// flag is a plain int; the code here puts no limit on which values it may hold.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"flag", DataFormat = DataFormat.TwosComplement)]
        public int flag
        {
          get { return _flag; }
          set { _flag = value; }
        }
    
    
       private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
  
    [Serializable, ProtoContract(Name=@"S2CStructTradeUnionRefuseInvite")]
    public class S2CStructTradeUnionRefuseInvite : IExtensible
    {
        public S2CStructTradeUnionRefuseInvite() {}
        
        private string _roleName;
        /// <summary>
        /// Only the role name is carried; a name of n UTF-8 bytes, n under 128, is written as 0A,
        /// then n, then the bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"roleName", DataFormat = DataFormat.Default)]
        public string roleName
        {
          get { return _roleName; }
          set { _roleName = value; }
        }
    
    
       private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
  
    [Serializable, ProtoContract(Name=@"S2CStructTradeUnionDelApplyResp")]
    public class S2CStructTradeUnionDelApplyResp : IExtensible
    {
        public S2CStructTradeUnionDelApplyResp() {}
        
        private long _roleId;
        /// <summary>
        /// Same single-member layout as the quit message, yet a distinct contract name keeps them
        /// separate types.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = DataFormat.TwosComplement)]
        public long roleId
        {
          get { return _roleId; }
          set { _roleId = value; }
        }
    
    
       private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
