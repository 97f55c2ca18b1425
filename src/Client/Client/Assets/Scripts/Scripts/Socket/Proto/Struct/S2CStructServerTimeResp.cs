/*
 * Protobuf message with one required 64-bit server_time value as field 1.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructServerTimeResp")]
    public class S2CStructServerTimeResp : IExtensible
    {
        public S2CStructServerTimeResp() {}
        
        /// <summary>
        /// Stored as a signed long and written as a varint, so values up to 2^63 - 1 fit; this type
        /// does not fix the unit.
        /// </summary>
        private long _server_time;
        [ProtoMember(1, IsRequired = true, Name=@"server_time", DataFormat = DataFormat.TwosComplement)]
        public long server_time
        {
          get { return _server_time; }
          set { _server_time = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
