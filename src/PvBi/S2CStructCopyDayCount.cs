/*
 * Protobuf-net contract holding one repeated StructCount list at tag 1. An absent field and an
 * empty list both decode to an empty list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace socket_struct
{
  [global::System.Serializable, ProtoContract(Name=@"S2CStructCopyDayCount")]
  public class S2CStructCopyDayCount : IExtensible
  {
    
    /// <summary>
    /// Readonly, so it is never null, and deserialization appends to it.
    /// </summary>
    private readonly List<StructCount> _copy_day_count = new List<StructCount>();
    [ProtoMember(1, Name=@"copy_day_count", DataFormat = DataFormat.Default)]
    public List<StructCount> copy_day_count
    {
      get { return _copy_day_count; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
