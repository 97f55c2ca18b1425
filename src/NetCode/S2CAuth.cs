/*
 * Protobuf-net contract pairing a required 64-bit user_id at tag 1 with a repeated list of
 * StructRoleSchema messages at tag 2, which may arrive empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace socket_struct
{
  [global::System.Serializable, ProtoContract(Name=@"S2CAuth")]
  public class S2CAuth : IExtensible
  {
    
    private long _user_id;
    [ProtoMember(1, IsRequired = true, Name=@"user_id", DataFormat = DataFormat.TwosComplement)]
    public long user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
    /// <summary>
    /// Readonly and getter-only, so protobuf-net fills this same list on read, and callers add or
    /// clear items rather than replace it.
    /// </summary>
    private readonly List<StructRoleSchema> _roles = new List<StructRoleSchema>();
    [ProtoMember(2, Name=@"roles", DataFormat = DataFormat.Default)]
    public List<StructRoleSchema> roles
    {
      get { return _roles; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
