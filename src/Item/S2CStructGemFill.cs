/*
 * Protobuf-net contract of three required varint fields keyed by tags 1 to 3: a 64-bit equip_id
 * and two 32-bit ints.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
  [global::System.Serializable, ProtoContract(Name=@"S2CStructGemFill")]
  public class S2CStructGemFill : IExtensible
  {
    
    /// <summary>
    /// TwosComplement is plain varint, so a negative id costs ten bytes on the wire. The tag
    /// number, not the property name, is what the other side matches.
    /// </summary>
    private long _equip_id;
    [ProtoMember(1, IsRequired = true, Name=@"equip_id", DataFormat = DataFormat.TwosComplement)]
    public long equip_id
    {
      get { return _equip_id; }
      set { _equip_id = value; }
    }
    private int _gem_hole;
    [ProtoMember(2, IsRequired = true, Name=@"gem_hole", DataFormat = DataFormat.TwosComplement)]
    public int gem_hole
    {
      get { return _gem_hole; }
      set { _gem_hole = value; }
    }
    private int _gem_id;
    [ProtoMember(3, IsRequired = true, Name=@"gem_id", DataFormat = DataFormat.TwosComplement)]
    public int gem_id
    {
      get { return _gem_id; }
      set { _gem_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
