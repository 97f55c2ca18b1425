/*
 * Protobuf message pairing an activityId with a repeated list of StructActivityReward entries.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructActivityRewards")]
    public class StructActivityRewards : IExtensible
    {
        public StructActivityRewards() {}
        
        /// <summary>
        /// Field 1 is required, so a zero id is still written.
        /// </summary>
        private int _activityId;
        [ProtoMember(1, IsRequired = true, Name=@"activityId", DataFormat = DataFormat.TwosComplement)]
        public int activityId
        {
          get { return _activityId; }
          set { _activityId = value; }
        }
        /// <summary>
        /// Holds StructActivityReward items, a different type from the StructActivityRewardInfo
        /// used inside StructActivityInfo; the list is created once and appended to on decode.
        /// </summary>
        private readonly List<StructActivityReward> _rewards = new List<StructActivityReward>();
        [ProtoMember(2, Name=@"rewards", DataFormat = DataFormat.Default)]
        public List<StructActivityReward> rewards
        {
          get { return _rewards; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
