/*
 * Three required varint fields: int group (tag 1), int pos (tag 2) and long id (tag 3).
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructLifeStoneEquip")]
    public class S2CStructLifeStoneEquip : IExtensible
    {
        public S2CStructLifeStoneEquip() {}
        
        /// <summary>
        /// Tags, not declaration order, fix wire identity: the key bytes are 0x08 for group, 0x10
        /// for pos and 0x18 for id.
        /// </summary>
        private int _group;
        [ProtoMember(1, IsRequired = true, Name=@"group", DataFormat = DataFormat.TwosComplement)]
        public int group
        {
          get { return _group; }
          set { _group = value; }
        }

        private int _pos;
        [ProtoMember(2, IsRequired = true, Name=@"pos", DataFormat = DataFormat.TwosComplement)]
        public int pos
        {
          get { return _pos; }
          set { _pos = value; }
        }

        /// <summary>
        /// A long, unlike the two int fields, so values beyond int.MaxValue keep their full width.
        /// </summary>
        private long _id;
        [ProtoMember(3, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public long id
        {
          get { return _id; }
          set { _id = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
