/*
 * Two required varint ints, copy_id under tag 1 and star under tag 2, read and written by
 * protobuf-net.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructCopyPassed")]
    public class S2CStructCopyPassed : IExtensible
    {
        public S2CStructCopyPassed() {}
        
        private int _copy_id;
        [ProtoMember(1, IsRequired = true, Name=@"copy_id", DataFormat = DataFormat.TwosComplement)]
        public int copy_id
        {
          get { return _copy_id; }
          set { _copy_id = value; }
        }
        /// <summary>
        /// Written even when it is 0 because IsRequired is set; a star of 0 goes out as key 0x10
        /// followed by byte 00.
        /// </summary>
        private int _star;
        [ProtoMember(2, IsRequired = true, Name=@"star", DataFormat = DataFormat.TwosComplement)]
        public int star
        {
          get { return _star; }
          set { _star = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
