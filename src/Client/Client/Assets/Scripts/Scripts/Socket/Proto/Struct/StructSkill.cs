/*
 * Defines a protobuf-net message for one skill, with id, level and index as required int fields 1,
 * 2 and 3. Each is written even when it is zero.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructSkill")]
    public class StructSkill : IExtensible
    {
        /// <summary>
        /// protobuf-net builds instances through this parameterless constructor before it fills the
        /// fields.
        /// </summary>
        public StructSkill() {}
        
        private int _skill_id;
        [ProtoMember(1, IsRequired = true, Name=@"skill_id", DataFormat = DataFormat.TwosComplement)]
        public int skill_id
        {
          get { return _skill_id; }
          set { _skill_id = value; }
        }

        private int _skill_level;
        [ProtoMember(2, IsRequired = true, Name=@"skill_level", DataFormat = DataFormat.TwosComplement)]
        public int skill_level
        {
          get { return _skill_level; }
          set { _skill_level = value; }
        }

        /// <summary>
        /// skill_index is encoded independently of skill_id, and nothing here links a slot to a
        /// skill or stops two entries from sharing an index.
        /// </summary>
        private int _skill_index;
        [ProtoMember(3, IsRequired = true, Name=@"skill_index", DataFormat = DataFormat.TwosComplement)]
        public int skill_index
        {
          get { return _skill_index; }
          set { _skill_index = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
