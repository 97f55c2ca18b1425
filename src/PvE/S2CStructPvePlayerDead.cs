/*
 * Protobuf-net contract with two required varint fields, a 64-bit role_id at tag 1 and a 32-bit
 * dead_type at tag 2, both always written.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
  [global::System.Serializable, ProtoContract(Name=@"S2CStructPvePlayerDead")]
  public class S2CStructPvePlayerDead : IExtensible
  {
    
    private long _role_id;
    [ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
    public long role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    /// <summary>
    /// Any int passes through, and nothing here checks its range.
    /// </summary>
    private int _dead_type;
    [ProtoMember(2, IsRequired = true, Name=@"dead_type", DataFormat = DataFormat.TwosComplement)]
    public int dead_type
    {
      get { return _dead_type; }
      set { _dead_type = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
