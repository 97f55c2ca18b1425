/*
 * Summarises one room as five required fields in tags 1 to 5: room_id, copy_id, an ownerName
 * string, playerCount and size.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructPveBattleRoom")]
    public class StructPveBattleRoom : IExtensible
    {
        public StructPveBattleRoom() {}
        
        private int _room_id;
        [ProtoMember(1, IsRequired = true, Name=@"room_id", DataFormat = DataFormat.TwosComplement)]
        public int room_id
        {
          get { return _room_id; }
          set { _room_id = value; }
        }
        private int _copy_id;
        [ProtoMember(2, IsRequired = true, Name=@"copy_id", DataFormat = DataFormat.TwosComplement)]
        public int copy_id
        {
          get { return _copy_id; }
          set { _copy_id = value; }
        }
        private string _ownerName;
        /// <summary>
        /// ownerName is length-prefixed under the header byte 1A, so its encoded length grows with
        /// the UTF-8 byte count rather than the character count.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"ownerName", DataFormat = DataFormat.Default)]
        public string ownerName
        {
          get { return _ownerName; }
          set { _ownerName = value; }
        }
        /// <summary>
        /// playerCount and size are independent ints. Nothing in this class keeps playerCount at or
        /// below size.
        /// </summary>
        private int _playerCount;
        [ProtoMember(4, IsRequired = true, Name=@"playerCount", DataFormat = DataFormat.TwosComplement)]
        public int playerCount
        {
          get { return _playerCount; }
          set { _playerCount = value; }
        }
        private int _size;
        [ProtoMember(5, IsRequired = true, Name=@"size", DataFormat = DataFormat.TwosComplement)]
        public int size
        {
          get { return _size; }
          set { _size = value; }
        }
    
    
        /// <summary>
        /// Unknown tags are kept here, so extra room fields pass through a decode and re-encode
        /// unchanged.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
