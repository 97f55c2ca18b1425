/*
 * Declares a protobuf-net message with three required 32-bit ints at tags 1 to 3 and a repeated
 * StructCount list at tag 4.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructCopyAfkBegin")]
    public class C2SStructCopyAfkBegin : IExtensible
    {
        public C2SStructCopyAfkBegin() {}
        
        private int _copy_id;
        [ProtoMember(1, IsRequired = true, Name=@"copy_id", DataFormat = DataFormat.TwosComplement)]
        public int copy_id
        {
          get { return _copy_id; }
          set { _copy_id = value; }
        }
        private int _count;
        [ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
        public int count
        {
          get { return _count; }
          set { _count = value; }
        }
        private int _sell;
        [ProtoMember(3, IsRequired = true, Name=@"sell", DataFormat = DataFormat.TwosComplement)]
        public int sell
        {
          get { return _sell; }
          set { _sell = value; }
        }
        /// <summary>
        /// The list is created once and exposed without a setter: callers fill it with Add, and
        /// protobuf-net appends decoded entries into this same instance.
        /// </summary>
        private readonly List<StructCount> _monsters = new List<StructCount>();
        /// <summary>
        /// Not marked required, so an empty list writes nothing and reads back as empty rather than
        /// null.
        /// </summary>
        [ProtoMember(4, Name=@"monsters", DataFormat = DataFormat.Default)]
        public List<StructCount> monsters
        {
          get { return _monsters; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
