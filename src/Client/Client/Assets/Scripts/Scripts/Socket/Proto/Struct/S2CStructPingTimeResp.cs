/*
 * Two required longs, time under tag 1 and server_time under tag 2, varint-encoded by
 * protobuf-net.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructPingTimeResp")]
    public class S2CStructPingTimeResp : IExtensible
    {
        public S2CStructPingTimeResp() {}
        
        /// <summary>
        /// A value of 1,500,000,000,000 needs 41 bits, so it takes six varint bytes after the key
        /// 0x08.
        /// </summary>
        private long _time;
        [ProtoMember(1, IsRequired = true, Name=@"time", DataFormat = DataFormat.TwosComplement)]
        public long time
        {
          get { return _time; }
          set { _time = value; }
        }

        /// <summary>
        /// Written even when it is 0 because IsRequired is set; the key byte is 0x10.
        /// </summary>
        private long _server_time;
        [ProtoMember(2, IsRequired = true, Name=@"server_time", DataFormat = DataFormat.TwosComplement)]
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
