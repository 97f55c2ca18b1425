/*
 * Protobuf record of four required ints, index, item_id, count and times, numbered 1 to 4.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructEggItemCount")]
    public class StructEggItemCount : IExtensible
    {
        public StructEggItemCount() {}
        
        /// <summary>
        /// Field 1 is required, so it is written even when zero; an index of 0 is sent as the two
        /// bytes 0x08 0x00.
        /// </summary>
        private int _index;
        [ProtoMember(1, IsRequired = true, Name=@"index", DataFormat = DataFormat.TwosComplement)]
        public int index
        {
          get { return _index; }
          set { _index = value; }
        }
        private int _item_id;
        [ProtoMember(2, IsRequired = true, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
        public int item_id
        {
          get { return _item_id; }
          set { _item_id = value; }
        }
        /// <summary>
        /// count and times are separate signed ints. For example, count 5 encodes as 0x18 0x05, and
        /// any negative value takes ten bytes.
        /// </summary>
        private int _count;
        [ProtoMember(3, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
        public int count
        {
          get { return _count; }
          set { _count = value; }
        }
        private int _times;
        [ProtoMember(4, IsRequired = true, Name=@"times", DataFormat = DataFormat.TwosComplement)]
        public int times
        {
          get { return _times; }
          set { _times = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
