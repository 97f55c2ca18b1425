/*
 * Pairs a required long id (tag 1) with a required int slot_id (tag 2), both varint-encoded by
 * protobuf-net.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructBagPlaceItem")]
    public class S2CStructBagPlaceItem : IExtensible
    {
        public S2CStructBagPlaceItem() {}
        
        /// <summary>
        /// Any long up to 2^63-1 fits; an id below 128 takes one byte after the key byte 0x08,
        /// while larger ids grow by one byte per seven bits.
        /// </summary>
        private long _id;
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public long id
        {
          get { return _id; }
          set { _id = value; }
        }
        private int _slot_id;
        [ProtoMember(2, IsRequired = true, Name=@"slot_id", DataFormat = DataFormat.TwosComplement)]
        public int slot_id
        {
          get { return _slot_id; }
          set { _slot_id = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
