/*
 * Protobuf-net contract with a required town_id at tag 1, a repeated StructPlayerInfo list at tag
 * 2 and an optional StructDimension3 at tag 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace socket_struct
{
  [global::System.Serializable, ProtoContract(Name=@"S2CStructTownEnter")]
  public class S2CStructTownEnter : IExtensible
  {
    
    private int _town_id;
    [ProtoMember(1, IsRequired = true, Name=@"town_id", DataFormat = DataFormat.TwosComplement)]
    public int town_id
    {
      get { return _town_id; }
      set { _town_id = value; }
    }
    /// <summary>
    /// Declared before players but carries tag 3, and readers match by tag number, not declaration
    /// order. A missing tag leaves it null.
    /// </summary>
    private StructDimension3 _location = null;
    [ProtoMember(3, IsRequired = false, Name=@"location", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public StructDimension3 location
    {
      get { return _location; }
      set { _location = value; }
    }
    /// <summary>
    /// Never null, and entries are appended as they are read.
    /// </summary>
    private readonly List<StructPlayerInfo> _players = new List<StructPlayerInfo>();
    [ProtoMember(2, Name=@"players", DataFormat = DataFormat.Default)]
    public List<StructPlayerInfo> players
    {
      get { return _players; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
