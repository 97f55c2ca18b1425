/*
 * Pairs a rank in required tag 1 with an optional StructPlayerInfo in tag 2.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructPvaiPlayer")]
    public class StructPvaiPlayer : IExtensible
    {
        public StructPvaiPlayer() {}
        
        private int _rank;
        [ProtoMember(1, IsRequired = true, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
        public int rank
        {
          get { return _rank; }
          set { _rank = value; }
        }
        /// <summary>
        /// Unlike the nested members of StructPlayerInfo, this field starts null, and
        /// DefaultValue(null) keeps it off the wire while it is null. A decoded message without tag
        /// 2 therefore has playerInfo null, and readers must check it.
        /// </summary>
        private StructPlayerInfo _playerInfo = null;
        [ProtoMember(2, IsRequired = false, Name=@"playerInfo", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public StructPlayerInfo playerInfo
        {
          get { return _playerInfo; }
          set { _playerInfo = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
