/*
 * Declares a protobuf-net message with a required 64-bit role_id at tag 1 and a required 32-bit
 * type at tag 2.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructPvaiBegin")]
    public class C2SStructPvaiBegin : IExtensible
    {
        public C2SStructPvaiBegin() {}
        
        private long _role_id;
        /// <summary>
        /// role_id is a long, so ids beyond the 32-bit range round-trip; both fields are written
        /// even when 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
        public long role_id
        {
          get { return _role_id; }
          set { _role_id = value; }
        }
        private int _type;
        [ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
          get { return _type; }
          set { _type = value; }
        }
    
    
        /// <summary>
        /// Holds unknown wire fields for IExtensible.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
