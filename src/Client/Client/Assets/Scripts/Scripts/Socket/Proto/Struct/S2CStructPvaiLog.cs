/*
 * Holds a repeated logs field of StructPvaiLog entries under tag 1, decoded by protobuf-net.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructPvaiLog")]
    public class S2CStructPvaiLog : IExtensible
    {
        public S2CStructPvaiLog() {}
        
        /// <summary>
        /// Never null; entries keep their wire order, and an absent tag 1 leaves the list empty.
        /// </summary>
        private readonly List<StructPvaiLog> _logs = new List<StructPvaiLog>();
        [ProtoMember(1, Name=@"logs", DataFormat = DataFormat.Default)]
        public List<StructPvaiLog> logs
        {
          get { return _logs; }
        }
        
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
