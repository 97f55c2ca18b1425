/*
 * Three required varint ints, type, param and count, under tags 1 to 3.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructMissionData")]
    public class S2CStructMissionData : IExtensible
    {
        public S2CStructMissionData() {}
        
        /// <summary>
        /// IsRequired on every field here means all three values are written even when they are 0,
        /// so each encoded instance carries at least six bytes.
        /// </summary>
        private int _type;
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
          get { return _type; }
          set { _type = value; }
        }
        private int _param;
        [ProtoMember(2, IsRequired = true, Name=@"param", DataFormat = DataFormat.TwosComplement)]
        public int param
        {
          get { return _param; }
          set { _param = value; }
        }
        /// <summary>
        /// A negative count would take ten bytes under TwosComplement rather than ZigZag encoding.
        /// </summary>
        private int _count;
        [ProtoMember(3, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
        public int count
        {
          get { return _count; }
          set { _count = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
