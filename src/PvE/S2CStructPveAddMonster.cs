/*
 * Protobuf-net contract of seven required fields at tags 1 to 7: two 64-bit varints, four 32-bit
 * varints and one nested StructDimension3 message at tag 6. Because every field is required, each
 * is always written, zero values included.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
  [global::System.Serializable, ProtoContract(Name=@"S2CStructPveAddMonster")]
  public class S2CStructPveAddMonster : IExtensible
  {
    
    /// <summary>
    /// session and target_session are both 64-bit varints, so a negative value takes ten bytes.
    /// </summary>
    private long _session;
    [ProtoMember(1, IsRequired = true, Name=@"session", DataFormat = DataFormat.TwosComplement)]
    public long session
    {
      get { return _session; }
      set { _session = value; }
    }
    private int _model_id;
    [ProtoMember(2, IsRequired = true, Name=@"model_id", DataFormat = DataFormat.TwosComplement)]
    public int model_id
    {
      get { return _model_id; }
      set { _model_id = value; }
    }
    private int _order_id;
    [ProtoMember(3, IsRequired = true, Name=@"order_id", DataFormat = DataFormat.TwosComplement)]
    public int order_id
    {
      get { return _order_id; }
      set { _order_id = value; }
    }
    private long _target_session;
    [ProtoMember(4, IsRequired = true, Name=@"target_session", DataFormat = DataFormat.TwosComplement)]
    public long target_session
    {
      get { return _target_session; }
      set { _target_session = value; }
    }
    /// <summary>
    /// A plain int with no range check here, so any value, negative included, passes through.
    /// </summary>
    private int _dir;
    [ProtoMember(5, IsRequired = true, Name=@"dir", DataFormat = DataFormat.TwosComplement)]
    public int dir
    {
      get { return _dir; }
      set { _dir = value; }
    }
    /// <summary>
    /// Has no initializer, so it is null until assigned, even though the member is required.
    /// </summary>
    private StructDimension3 _location;
    [ProtoMember(6, IsRequired = true, Name=@"location", DataFormat = DataFormat.Default)]
    public StructDimension3 location
    {
      get { return _location; }
      set { _location = value; }
    }
    /// <summary>
    /// Required, so an index of zero is still written.
    /// </summary>
    private int _brush_monster_index;
    [ProtoMember(7, IsRequired = true, Name=@"brush_monster_index", DataFormat = DataFormat.TwosComplement)]
    public int brush_monster_index
    {
      get { return _brush_monster_index; }
      set { _brush_monster_index = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
