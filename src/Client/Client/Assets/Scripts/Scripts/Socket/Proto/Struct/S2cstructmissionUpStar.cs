/*
 * Protobuf message with three required ints, mission_id, level and result, numbered 1 to 3.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2cstructmissionUpStar")]
    public class S2cstructmissionUpStar : IExtensible
    {
        public S2cstructmissionUpStar() {}
        
        /// <summary>
        /// Field 1; protobuf-net matches members by field number, so the class and property casing
        /// has no effect on the wire.
        /// </summary>
        private int _mission_id;
        [ProtoMember(1, IsRequired = true, Name=@"mission_id", DataFormat = DataFormat.TwosComplement)]
        public int mission_id
        {
          get { return _mission_id; }
          set { _mission_id = value; }
        }
        private int _level;
        [ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
          get { return _level; }
          set { _level = value; }
        }
        /// <summary>
        /// This type does not define what result means. As an example, result 1 encodes as two
        /// bytes: the key 0x18 for field 3, then 0x01.
        /// </summary>
        private int _result;
        [ProtoMember(3, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
          get { return _result; }
          set { _result = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
