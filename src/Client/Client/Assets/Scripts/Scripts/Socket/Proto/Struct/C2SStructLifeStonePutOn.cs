using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    /// <summary>
    /// Declares a protobuf-net message with two required 32-bit ints, group at tag 1 and slot at
    /// tag 2.
    /// </summary>
    [Serializable, ProtoContract(Name=@"C2SStructLifeStonePutOn")]
    public class C2SStructLifeStonePutOn : IExtensible
    {
        public C2SStructLifeStonePutOn() {}
        
        private int _group;
        /// <summary>
        /// Both fields are written on every serialization; a default instance sends group 0 and
        /// slot 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"group", DataFormat = DataFormat.TwosComplement)]
        public int group
        {
          get { return _group; }
          set { _group = value; }
        }
        private int _slot;
        [ProtoMember(2, IsRequired = true, Name=@"slot", DataFormat = DataFormat.TwosComplement)]
        public int slot
        {
          get { return _slot; }
          set { _slot = value; }
        }
    
    
        /// <summary>
        /// Keeps fields this contract does not declare when a message is read.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
