/*
 * Protobuf-net contract carrying a repeated list of 32-bit ints at tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace socket_struct
{
  [global::System.Serializable, ProtoContract(Name=@"S2CStructDailyReward")]
  public class S2CStructDailyReward : IExtensible
  {
    
    /// <summary>
    /// Not marked packed, so each int is written with its own tag. Values are varints, so a
    /// negative one takes ten bytes.
    /// </summary>
    private readonly List<int> _reward_type = new List<int>();
    [ProtoMember(1, Name=@"reward_type", DataFormat = DataFormat.TwosComplement)]
    public List<int> reward_type
    {
      get { return _reward_type; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
