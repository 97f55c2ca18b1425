/*
 * Holds a room_name string and four required integers, scene_id, room_type, level_limit and
 * pvp_mode, under tags 1 to 5 for protobuf-net serialization. The string goes out length-prefixed
 * as UTF-8, and the integers go out as varints.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructPvpOpenRoom")]
    public class C2SStructPvpOpenRoom : IExtensible
    {
        public C2SStructPvpOpenRoom() {}
        
        private string _room_name;
        /// <summary>
        /// DataFormat.Default on a string means a length prefix followed by UTF-8 bytes, so a
        /// three-character ASCII name costs one length byte plus three bytes after the key.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"room_name", DataFormat = DataFormat.Default)]
        public string room_name
        {
          get { return _room_name; }
          set { _room_name = value; }
        }
        private int _scene_id;
        [ProtoMember(2, IsRequired = true, Name=@"scene_id", DataFormat = DataFormat.TwosComplement)]
        public int scene_id
        {
          get { return _scene_id; }
          set { _scene_id = value; }
        }
        private int _room_type;
        [ProtoMember(3, IsRequired = true, Name=@"room_type", DataFormat = DataFormat.TwosComplement)]
        public int room_type
        {
          get { return _room_type; }
          set { _room_type = value; }
        }
        private int _level_limit;
        /// <summary>
        /// Like the other integers here, level_limit is written even when it is 0, because it is
        /// required.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name=@"level_limit", DataFormat = DataFormat.TwosComplement)]
        public int level_limit
        {
          get { return _level_limit; }
          set { _level_limit = value; }
        }
        private int _pvp_mode;
        [ProtoMember(5, IsRequired = true, Name=@"pvp_mode", DataFormat = DataFormat.TwosComplement)]
        public int pvp_mode
        {
          get { return _pvp_mode; }
          set { _pvp_mode = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
