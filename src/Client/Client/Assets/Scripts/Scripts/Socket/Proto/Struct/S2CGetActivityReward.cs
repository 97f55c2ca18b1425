/*
 * Three required integers, activityId, rewardId and rewardState under tags 1 to 3, which
 * protobuf-net encodes as varints.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CGetActivityReward")]
    public class S2CGetActivityReward : IExtensible
    {
        public S2CGetActivityReward() {}
        
        private int _activityId;
        /// <summary>
        /// These names use camelCase, and the Name values in the attributes match them exactly; the
        /// wire itself identifies fields only by tag.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"activityId", DataFormat = DataFormat.TwosComplement)]
        public int activityId
        {
          get { return _activityId; }
          set { _activityId = value; }
        }
        private int _rewardId;
        [ProtoMember(2, IsRequired = true, Name=@"rewardId", DataFormat = DataFormat.TwosComplement)]
        public int rewardId
        {
          get { return _rewardId; }
          set { _rewardId = value; }
        }
        private int _rewardState;
        /// <summary>
        /// rewardState is required, so a state of 0 is sent explicitly rather than left for the
        /// receiver to default.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"rewardState", DataFormat = DataFormat.TwosComplement)]
        public int rewardState
        {
          get { return _rewardState; }
          set { _rewardState = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
