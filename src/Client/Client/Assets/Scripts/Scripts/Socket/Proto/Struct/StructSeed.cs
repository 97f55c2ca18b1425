/*
 * Defines a protobuf-net message that pairs an int type as field 1 with an int level as field 2.
 * Both are required, so each is written even when it is zero.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructSeed")]
    public class StructSeed : IExtensible
    {
        public StructSeed() {}
        
        private int _type;
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
          get { return _type; }
          set { _type = value; }
        }
        /// <summary>
        /// Field numbers, not member names, identify values on the wire. Renaming level keeps
        /// compatibility, but changing its number from 2 does not.
        /// </summary>
        private int _level;
        [ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
          get { return _level; }
          set { _level = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
