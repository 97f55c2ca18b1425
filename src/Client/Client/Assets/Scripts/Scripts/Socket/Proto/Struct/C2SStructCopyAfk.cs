/*
 * Declares a protobuf-net message with a single required int at tag 1.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructCopyAfk")]
    public class C2SStructCopyAfk : IExtensible
    {
        public C2SStructCopyAfk() {}
        
        private int _copy_id;
        /// <summary>
        /// TwosComplement is the plain varint encoding, so a negative copy_id takes ten bytes on
        /// the wire while small positive values take one.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"copy_id", DataFormat = DataFormat.TwosComplement)]
        public int copy_id
        {
          get { return _copy_id; }
          set { _copy_id = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
