/*
 * Protobuf-net contract wrapping a repeated StructDayCount list at tag 1. S2CStructResetDailyData
 * embeds it as its optional tag 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace socket_struct
{
  [global::System.Serializable, ProtoContract(Name=@"S2CStructDayCount")]
  public class S2CStructDayCount : IExtensible
  {
    
    /// <summary>
    /// Never null, and an empty list puts nothing on the wire.
    /// </summary>
    private readonly List<StructDayCount> _day_count = new List<StructDayCount>();
    [ProtoMember(1, Name=@"day_count", DataFormat = DataFormat.Default)]
    public List<StructDayCount> day_count
    {
      get { return _day_count; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
