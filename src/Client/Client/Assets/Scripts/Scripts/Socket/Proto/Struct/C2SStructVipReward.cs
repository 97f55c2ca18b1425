/*
 * One required integer, vip_level, under tag 1, which protobuf-net encodes as a varint.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructVipReward")]
    public class C2SStructVipReward : IExtensible
    {
        public C2SStructVipReward() {}
        
        private int _vip_level;
        /// <summary>
        /// Required, so a vip_level of 0 still produces the key byte and a zero byte on the wire.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"vip_level", DataFormat = DataFormat.TwosComplement)]
        public int vip_level
        {
          get { return _vip_level; }
          set { _vip_level = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
