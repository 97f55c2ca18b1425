/*
 * Protobuf-net contract bundling four optional nested messages at tags 1 to 4:
 * S2CStructGoldenApple, S2CStructDailyReward, S2CStructDayCount and S2CStructCopyDayCount. Each
 * starts null with DefaultValue null, so any subset may be sent, and absent ones stay null after
 * reading.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace socket_struct
{
  [global::System.Serializable, ProtoContract(Name=@"S2CStructResetDailyData")]
  public class S2CStructResetDailyData : IExtensible
  {
    
    /// <summary>
    /// Callers must null-check each property, because a missing tag leaves it null rather than an
    /// empty instance.
    /// </summary>
    private S2CStructGoldenApple _golden_apple = null;
    [ProtoMember(1, IsRequired = false, Name=@"golden_apple", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public S2CStructGoldenApple golden_apple
    {
      get { return _golden_apple; }
      set { _golden_apple = value; }
    }
    private S2CStructDailyReward _daily_reward = null;
    [ProtoMember(2, IsRequired = false, Name=@"daily_reward", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public S2CStructDailyReward daily_reward
    {
      get { return _daily_reward; }
      set { _daily_reward = value; }
    }

    /// <summary>
    /// An empty but non-null S2CStructDayCount is still written as a present, zero-length field, so
    /// it reads back non-null, unlike an unset one.
    /// </summary>
    private S2CStructDayCount _day_count = null;
    [ProtoMember(3, IsRequired = false, Name=@"day_count", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public S2CStructDayCount day_count
    {
      get { return _day_count; }
      set { _day_count = value; }
    }

    private S2CStructCopyDayCount _copy_day_count = null;
    [ProtoMember(4, IsRequired = false, Name=@"copy_day_count", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public S2CStructCopyDayCount copy_day_count
    {
      get { return _copy_day_count; }
      set { _copy_day_count = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
