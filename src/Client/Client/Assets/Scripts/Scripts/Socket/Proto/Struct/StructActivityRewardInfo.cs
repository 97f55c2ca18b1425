/*
 * Protobuf message holding an int rewardId, a desc string and a repeated list of StructReward
 * entries; StructActivityInfo carries a list of these as its field 8.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructActivityRewardInfo")]
    public class StructActivityRewardInfo : IExtensible
    {
        public StructActivityRewardInfo() {}
        
        private int _rewardId;
        [ProtoMember(1, IsRequired = true, Name=@"rewardId", DataFormat = DataFormat.TwosComplement)]
        public int rewardId
        {
          get { return _rewardId; }
          set { _rewardId = value; }
        }
        private string _desc;
        [ProtoMember(2, IsRequired = true, Name=@"desc", DataFormat = DataFormat.Default)]
        public string desc
        {
          get { return _desc; }
          set { _desc = value; }
        }
        /// <summary>
        /// Same StructReward type used in S2CStructPvpRewards and StructAfkReward; the list is
        /// filled in place, and an empty list writes no bytes.
        /// </summary>
        private readonly List<StructReward> _rewards = new List<StructReward>();
        [ProtoMember(3, Name=@"rewards", DataFormat = DataFormat.Default)]
        public List<StructReward> rewards
        {
          get { return _rewards; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
