/*
 * Protobuf-net contract pairing a required int at tag 1 with a repeated StructReward list at tag
 * 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace socket_struct
{
  [global::System.Serializable, ProtoContract(Name=@"S2CStructRoomPvpGameEnd")]
  public class S2CStructRoomPvpGameEnd : IExtensible
  {
    
    /// <summary>
    /// Kept as an int rather than a bool, so it is not limited to two values here.
    /// </summary>
    private int _win;
    [ProtoMember(1, IsRequired = true, Name=@"win", DataFormat = DataFormat.TwosComplement)]
    public int win
    {
      get { return _win; }
      set { _win = value; }
    }
    /// <summary>
    /// Readonly and filled in place, and empty when no rewards were sent.
    /// </summary>
    private readonly List<StructReward> _rewards = new List<StructReward>();
    [ProtoMember(2, Name=@"rewards", DataFormat = DataFormat.Default)]
    public List<StructReward> rewards
    {
      get { return _rewards; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
