/*
 * Declares a protobuf-net message of three required fields: 64-bit item_id and pet_id at tags 1
 * and 2, and a 32-bit all at tag 3.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructItemUse")]
    public class C2SStructItemUse : IExtensible
    {
        public C2SStructItemUse() {}
        
        private long _item_id;
        [ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
        public long item_id
        {
          get { return _item_id; }
          set { _item_id = value; }
        }
        private long _pet_id;
        /// <summary>
        /// pet_id is required, so it is sent even when the caller leaves it 0.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"pet_id", DataFormat = DataFormat.TwosComplement)]
        public long pet_id
        {
          get { return _pet_id; }
          set { _pet_id = value; }
        }
        private int _all;
        /// <summary>
        /// all is an int rather than a bool; the code here attaches no meaning to its values.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"all", DataFormat = DataFormat.TwosComplement)]
        public int all
        {
          get { return _all; }
          set { _all = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
