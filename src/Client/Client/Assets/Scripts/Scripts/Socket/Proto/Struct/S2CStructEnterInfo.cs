/*
 * Two required int counters, pvp_count and pvai_count, plus an optional nested
 * StructPvpVictoryInfo under tag 3. The nested message is length-prefixed on the wire and decoded
 * in the same pass as its parent.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructEnterInfo")]
    public class S2CStructEnterInfo : IExtensible
    {
        public S2CStructEnterInfo() {}
        
        private int _pvp_count;
        [ProtoMember(1, IsRequired = true, Name=@"pvp_count", DataFormat = DataFormat.TwosComplement)]
        public int pvp_count
        {
          get { return _pvp_count; }
          set { _pvp_count = value; }
        }
        private int _pvai_count;
        [ProtoMember(2, IsRequired = true, Name=@"pvai_count", DataFormat = DataFormat.TwosComplement)]
        public int pvai_count
        {
          get { return _pvai_count; }
          set { _pvai_count = value; }
        }
        /// <summary>
        /// Optional sub-message: nothing is written while it is null, and a payload without tag 3
        /// leaves it null, so readers must null-check it.
        /// </summary>
        private StructPvpVictoryInfo _pvp_victory_info = null;
        [ProtoMember(3, IsRequired = false, Name=@"pvp_victory_info", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public StructPvpVictoryInfo pvp_victory_info
        {
          get { return _pvp_victory_info; }
          set { _pvp_victory_info = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
