/*
 * Defines a protobuf-net message with three required ints, attr0, attr1 and attr2, as fields 1 to
 * 3. StructRoleInfo carries it as optional field 16, so an instance exists there only when that
 * field was sent.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructRoleTraining")]
    public class StructRoleTraining : IExtensible
    {
        public StructRoleTraining() {}
        
        /// <summary>
        /// IsRequired makes each attr be written even when it is zero, so a sent training block
        /// always contains all three values.
        /// </summary>
        private int _attr0;
        [ProtoMember(1, IsRequired = true, Name=@"attr0", DataFormat = DataFormat.TwosComplement)]
        public int attr0
        {
          get { return _attr0; }
          set { _attr0 = value; }
        }
        private int _attr1;
        [ProtoMember(2, IsRequired = true, Name=@"attr1", DataFormat = DataFormat.TwosComplement)]
        public int attr1
        {
          get { return _attr1; }
          set { _attr1 = value; }
        }
        private int _attr2;
        [ProtoMember(3, IsRequired = true, Name=@"attr2", DataFormat = DataFormat.TwosComplement)]
        public int attr2
        {
          get { return _attr2; }
          set { _attr2 = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
