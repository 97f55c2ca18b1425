/*
 * Defines a protobuf-net message for one reward entry: an int type as field 1, a 64-bit arg1 as
 * field 2 and an int arg2 as field 3. All three are marked required, so each is written even when
 * it is zero.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructReward")]
    public class StructReward : IExtensible
    {
        public StructReward() {}
        
        private int _type;
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
          get { return _type; }
          set { _type = value; }
        }
        private long _arg1;
        /// <summary>
        /// TwosComplement is a plain varint, so small positive values take one or two bytes, but
        /// any negative value, such as -1, takes ten bytes on the wire.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"arg1", DataFormat = DataFormat.TwosComplement)]
        public long arg1
        {
          get { return _arg1; }
          set { _arg1 = value; }
        }
        private int _arg2;
        [ProtoMember(3, IsRequired = true, Name=@"arg2", DataFormat = DataFormat.TwosComplement)]
        public int arg2
        {
          get { return _arg2; }
          set { _arg2 = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
