/*
 * Pairs a 64-bit session_id with an integer order, both required, under tags 1 and 2 for
 * protobuf-net serialization.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructPveSetLeft")]
    public class C2SStructPveSetLeft : IExtensible
    {
        public C2SStructPveSetLeft() {}
        
        private long _session_id;
        /// <summary>
        /// Declared long, like the session_id in C2SStructPveBeforeInit, so the full 64-bit value
        /// travels as one varint of up to ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"session_id", DataFormat = DataFormat.TwosComplement)]
        public long session_id
        {
          get { return _session_id; }
          set { _session_id = value; }
        }
        private int _order;
        [ProtoMember(2, IsRequired = true, Name=@"order", DataFormat = DataFormat.TwosComplement)]
        public int order
        {
          get { return _order; }
          set { _order = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
