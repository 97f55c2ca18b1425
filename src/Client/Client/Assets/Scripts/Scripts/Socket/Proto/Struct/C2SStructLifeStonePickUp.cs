/*
 * Declares a protobuf-net message with two required 32-bit ints, group at tag 1 and pos at tag 2.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructLifeStonePickUp")]
    public class C2SStructLifeStonePickUp : IExtensible
    {
        public C2SStructLifeStonePickUp() {}
        
        private int _group;
        /// <summary>
        /// Both fields are written on every serialization; a default instance sends group 0 and pos
        /// 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"group", DataFormat = DataFormat.TwosComplement)]
        public int group
        {
          get { return _group; }
          set { _group = value; }
        }
        private int _pos;
        [ProtoMember(2, IsRequired = true, Name=@"pos", DataFormat = DataFormat.TwosComplement)]
        public int pos
        {
          get { return _pos; }
          set { _pos = value; }
        }
    
    
        /// <summary>
        /// Holds unknown fields read from the wire so they are written back on reserialization.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
