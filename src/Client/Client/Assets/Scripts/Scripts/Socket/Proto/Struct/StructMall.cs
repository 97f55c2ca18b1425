/*
 * Describes one mall listing as a protobuf-net message with eight required fields. Six ints sit in
 * tags 1 to 6, and two longs, start_time and end_time, sit in tags 7 and 8. Every field is written
 * on each serialization, even at zero, so a freshly constructed instance still encodes all eight
 * tags.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructMall")]
    public class StructMall : IExtensible
    {
        public StructMall() {}
        
        private int _id;
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
          get { return _id; }
          set { _id = value; }
        }
        private int _item_id;
        [ProtoMember(2, IsRequired = true, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
        public int item_id
        {
          get { return _item_id; }
          set { _item_id = value; }
        }
        private int _count;
        [ProtoMember(3, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
        public int count
        {
          get { return _count; }
          set { _count = value; }
        }
        private int _mall_type;
        [ProtoMember(4, IsRequired = true, Name=@"mall_type", DataFormat = DataFormat.TwosComplement)]
        public int mall_type
        {
          get { return _mall_type; }
          set { _mall_type = value; }
        }
        private int _mall_tex;
        [ProtoMember(5, IsRequired = true, Name=@"mall_tex", DataFormat = DataFormat.TwosComplement)]
        public int mall_tex
        {
          get { return _mall_tex; }
          set { _mall_tex = value; }
        }
        private int _discount;
        /// <summary>
        /// discount is a plain int with no range enforced here. A negative value would cost ten
        /// bytes on the wire.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name=@"discount", DataFormat = DataFormat.TwosComplement)]
        public int discount
        {
          get { return _discount; }
          set { _discount = value; }
        }
        /// <summary>
        /// start_time and end_time are longs, and this class does not check their order. The field
        /// header byte is 38 for tag 7 and 40 for tag 8.
        /// </summary>
        private long _start_time;
        [ProtoMember(7, IsRequired = true, Name=@"start_time", DataFormat = DataFormat.TwosComplement)]
        public long start_time
        {
          get { return _start_time; }
          set { _start_time = value; }
        }
        private long _end_time;
        [ProtoMember(8, IsRequired = true, Name=@"end_time", DataFormat = DataFormat.TwosComplement)]
        public long end_time
        {
          get { return _end_time; }
          set { _end_time = value; }
        }
    
    
        /// <summary>
        /// Unknown tags from a sender with more fields are kept here rather than dropped, so they
        /// are written back if this object is serialized again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
