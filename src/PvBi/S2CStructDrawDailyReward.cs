/*
 * Protobuf-net contract combining a required int at tag 1, a required nested S2CStructDailyReward
 * at tag 2, a repeated StructReward list at tag 3 and an optional int at tag 4. Fields are matched
 * by tag number, so declaring rewards first does not matter to the reader.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace socket_struct
{
  [global::System.Serializable, ProtoContract(Name=@"S2CStructDrawDailyReward")]
  public class S2CStructDrawDailyReward : IExtensible
  {
    
    private readonly List<StructReward> _rewards = new List<StructReward>();
    [ProtoMember(3, Name=@"rewards", DataFormat = DataFormat.Default)]
    public List<StructReward> rewards
    {
      get { return _rewards; }
    }

    private int _reward_type;
    [ProtoMember(1, IsRequired = true, Name=@"reward_type", DataFormat = DataFormat.TwosComplement)]
    public int reward_type
    {
      get { return _reward_type; }
      set { _reward_type = value; }
    }

    /// <summary>
    /// Starts null even though it is marked required, and nothing in this class creates one.
    /// </summary>
    private S2CStructDailyReward _daily_reward = null;
    [ProtoMember(2, IsRequired = true, Name=@"daily_reward", DataFormat = DataFormat.Default)]
    public S2CStructDailyReward daily_reward
    {
      get { return _daily_reward; }
      set { _daily_reward = value; }
    }
		
		/// <summary>
		/// Zero is the default and is omitted on write, so a missing tag 4 reads back as zero.
		/// </summary>
		private int _pvai_rank = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name=@"pvai_rank", DataFormat = DataFormat.TwosComplement)]
		public int pvai_rank
		{
			get { return _pvai_rank; }
			set { _pvai_rank = value; }
		}
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
