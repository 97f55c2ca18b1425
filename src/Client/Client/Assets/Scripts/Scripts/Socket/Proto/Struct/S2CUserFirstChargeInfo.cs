/*
 * Protobuf message with two required int fields, type and reward.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CUserFirstChargeInfo")]
    public class S2CUserFirstChargeInfo : IExtensible
    {
        public S2CUserFirstChargeInfo() {}
        
        /// <summary>
        /// Field 1 is required, so a zero type is still written and the key is present even at its
        /// default value.
        /// </summary>
        private int _type;
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
          get { return _type; }
          set { _type = value; }
        }
        /// <summary>
        /// Field 2, a plain varint int like type.
        /// </summary>
        private int _reward;
        [ProtoMember(2, IsRequired = true, Name=@"reward", DataFormat = DataFormat.TwosComplement)]
        public int reward
        {
          get { return _reward; }
          set { _reward = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
