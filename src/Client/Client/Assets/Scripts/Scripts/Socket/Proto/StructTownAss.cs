/*
 * Holds a required result code and a required type as one protobuf-net message, with unknown
 * fields kept in the extension object.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructAssistantReward")]
    public class S2CStructAssistantReward : IExtensible
    {
        public S2CStructAssistantReward() {}
        
        private int _result;
        /// <summary>
        /// Both ints always go out: result 1 with type 2 encodes as 08 01 10 02.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
          get { return _result; }
          set { _result = value; }
        }
        private int _type;
        [ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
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
