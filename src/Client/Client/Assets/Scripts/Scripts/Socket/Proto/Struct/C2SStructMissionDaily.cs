/*
 * Declares a protobuf-net message with two required 32-bit ints, mission_id at tag 1 and type at
 * tag 2.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructMissionDaily")]
    public class C2SStructMissionDaily : IExtensible
    {
        public C2SStructMissionDaily() {}
        
        private int _mission_id;
        /// <summary>
        /// Both ints are emitted on every serialization, even when 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"mission_id", DataFormat = DataFormat.TwosComplement)]
        public int mission_id
        {
          get { return _mission_id; }
          set { _mission_id = value; }
        }
        private int _type;
        /// <summary>
        /// type here is an independent field of this contract; the code here fixes no meaning for
        /// its values.
        /// </summary>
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
