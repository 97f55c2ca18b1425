/*
 * Declares a protobuf-net message carrying two required 32-bit ints, activity_id at tag 1 and
 * reward_id at tag 2.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructGetActivityReward")]
    public class C2SStructGetActivityReward : IExtensible
    {
        public C2SStructGetActivityReward() {}
        
        private int _activity_id;
        /// <summary>
        /// Both fields are always serialized, so a pair of zeros is sent explicitly rather than
        /// dropped as defaults.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"activity_id", DataFormat = DataFormat.TwosComplement)]
        public int activity_id
        {
          get { return _activity_id; }
          set { _activity_id = value; }
        }
        private int _reward_id;
        [ProtoMember(2, IsRequired = true, Name=@"reward_id", DataFormat = DataFormat.TwosComplement)]
        public int reward_id
        {
          get { return _reward_id; }
          set { _reward_id = value; }
        }
    
    
        /// <summary>
        /// Keeps any fields this contract does not declare when a message is read, so they survive
        /// a read-modify-write.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
