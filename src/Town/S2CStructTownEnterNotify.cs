/*
 * Protobuf-net contract carrying one optional StructPlayerInfo message at tag 1.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace socket_struct
{
  [global::System.Serializable, ProtoContract(Name=@"S2CStructTownEnterNotify")]
  public class S2CStructTownEnterNotify : IExtensible
  {
    /// <summary>
    /// Starts null with DefaultValue null, so an unset player is not written and a missing tag
    /// reads back as null. Callers should check for null before use.
    /// </summary>
    private StructPlayerInfo _player_attr = null;
    [ProtoMember(1, IsRequired = false, Name=@"player_attr", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public StructPlayerInfo player_attr
    {
      get { return _player_attr; }
      set { _player_attr = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
