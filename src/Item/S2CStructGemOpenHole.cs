/*
 * Protobuf-net contract with two required varint fields: a 64-bit item_id at tag 1 and a 32-bit
 * gem_hole at tag 2. Unknown fields are kept in the extension object.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
  [global::System.Serializable, ProtoContract(Name=@"S2CStructGemOpenHole")]
  public class S2CStructGemOpenHole : IExtensible
  {
    
    private long _item_id;
    [ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
    public long item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    /// <summary>
    /// Required, so it is written even when zero.
    /// </summary>
    private int _gem_hole;
    [ProtoMember(2, IsRequired = true, Name=@"gem_hole", DataFormat = DataFormat.TwosComplement)]
    public int gem_hole
    {
      get { return _gem_hole; }
      set { _gem_hole = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
