/*
 * One required integer, place_id, under tag 1, which protobuf-net encodes as a varint.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructPvpMovePlace")]
    public class C2SStructPvpMovePlace : IExtensible
    {
        public C2SStructPvpMovePlace() {}
        
        private int _place_id;
        /// <summary>
        /// The tag number identifies the field on the wire; a place_id of 1000 encodes as the key
        /// byte followed by a two-byte varint.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"place_id", DataFormat = DataFormat.TwosComplement)]
        public int place_id
        {
          get { return _place_id; }
          set { _place_id = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
