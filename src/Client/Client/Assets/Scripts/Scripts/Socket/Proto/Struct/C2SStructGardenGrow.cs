/*
 * Declares a protobuf-net message with two required 32-bit ints at tags 1 and 2.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructGardenGrow")]
    public class C2SStructGardenGrow : IExtensible
    {
        public C2SStructGardenGrow() {}
        
        private int _seed_id;
        /// <summary>
        /// Both fields are written even when 0, so a default-constructed instance still serializes
        /// two fields.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"seed_id", DataFormat = DataFormat.TwosComplement)]
        public int seed_id
        {
          get { return _seed_id; }
          set { _seed_id = value; }
        }
        private int _land_id;
        /// <summary>
        /// Swapping the tags of seed_id and land_id would silently exchange the two values with the
        /// peer, since both share one encoding.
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
