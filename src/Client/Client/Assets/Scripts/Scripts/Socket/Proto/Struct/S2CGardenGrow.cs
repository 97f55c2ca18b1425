/*
 * Two required integers, type under tag 1 and land_id under tag 2, which protobuf-net serializes
 * as varints.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CGardenGrow")]
    public class S2CGardenGrow : IExtensible
    {
        public S2CGardenGrow() {}
        
        private int _type;
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
          get { return _type; }
          set { _type = value; }
        }
        private int _land_id;
        /// <summary>
        /// land_id is written even when it is 0; for example, land_id 5 encodes as the key byte for
        /// tag 2 and a one-byte varint.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"land_id", DataFormat = DataFormat.TwosComplement)]
        public int land_id
        {
          get { return _land_id; }
          set { _land_id = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
