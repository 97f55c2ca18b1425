/*
 * Protobuf-net contract with one repeated StructCount list at tag 1, the same element type
 * S2CStructCopyDayCount uses, under a different contract name.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace socket_struct
{
  [global::System.Serializable, ProtoContract(Name=@"S2CStructDataCount")]
  public class S2CStructDataCount : IExtensible
  {
    
    /// <summary>
    /// Created once and readonly, and reads append into it.
    /// </summary>
    private readonly List<StructCount> _data_counts = new List<StructCount>();
    [ProtoMember(1, Name=@"data_counts", DataFormat = DataFormat.Default)]
    public List<StructCount> data_counts
    {
      get { return _data_counts; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
