/*
 * A protobuf-net message with five required fields: a long id, the ints item_id, count and bind,
 * and a string data. IsRequired makes the serializer write each value even when it equals the
 * default, so a count of 0 still appears on the wire.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructBagAddItem")]
    public class S2CStructBagAddItem : IExtensible
    {
        public S2CStructBagAddItem() {}
        
        private long _id;
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public long id
        {
          get { return _id; }
          set { _id = value; }
        }
        /// <summary>
        /// Tag 2 as a varint: the key byte is (2 &lt;&lt; 3) | 0 = 0x10, and an item_id of 300
        /// follows as the two bytes AC 02.
        /// </summary>
        private int _item_id;
        [ProtoMember(2, IsRequired = true, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
        public int item_id
        {
          get { return _item_id; }
          set { _item_id = value; }
        }
        /// <summary>
        /// TwosComplement writes a negative int as a ten-byte varint, so -1 costs ten bytes where 1
        /// costs one.
        /// </summary>
        private int _count;
        [ProtoMember(3, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
        public int count
        {
          get { return _count; }
          set { _count = value; }
        }
        private int _bind;
        [ProtoMember(4, IsRequired = true, Name=@"bind", DataFormat = DataFormat.TwosComplement)]
        public int bind
        {
          get { return _bind; }
          set { _bind = value; }
        }
        /// <summary>
        /// No initializer, so data is null on a new instance until it is set or decoded.
        /// </summary>
        private string _data;
        [ProtoMember(5, IsRequired = true, Name=@"data", DataFormat = DataFormat.Default)]
        public string data
        {
          get { return _data; }
          set { _data = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
