/*
 * A protobuf-net message with one repeated player_attrs field of StructPlayerInfo entries under
 * tag 1.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructPlayerAttrs")]
    public class S2CStructPlayerAttrs : IExtensible
    {
        public S2CStructPlayerAttrs() {}
        
        /// <summary>
        /// Read-only and never null; entries are appended in wire order, and the list is empty when
        /// none are sent.
        /// </summary>
        private readonly List<StructPlayerInfo> _player_attrs = new List<StructPlayerInfo>();
        [ProtoMember(1, Name=@"player_attrs", DataFormat = DataFormat.Default)]
        public List<StructPlayerInfo> player_attrs
        {
          get { return _player_attrs; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
