/*
 * Declares a protobuf-net message with a single required int, type, at tag 1.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructFirstChargeReward")]
    public class C2SStructFirstChargeReward : IExtensible
    {
        public C2SStructFirstChargeReward() {}
        
        private int _type;
        /// <summary>
        /// Required, so a type of 0 is still written rather than omitted as a default, letting the
        /// peer tell it apart from an absent field.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
          get { return _type; }
          set { _type = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
