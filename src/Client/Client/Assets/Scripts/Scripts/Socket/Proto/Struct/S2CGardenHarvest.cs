/*
 * Three required integers, type, award and land_id under tags 1 to 3, which protobuf-net reads and
 * writes as varints.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CGardenHarvest")]
    public class S2CGardenHarvest : IExtensible
    {
        public S2CGardenHarvest() {}
        
        private int _type;
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
          get { return _type; }
          set { _type = value; }
        }
        private int _award;
        /// <summary>
        /// award is a plain int varint; an award of 1000 takes two bytes after its key.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"award", DataFormat = DataFormat.TwosComplement)]
        public int award
        {
          get { return _award; }
          set { _award = value; }
        }
        private int _land_id;
        /// <summary>
        /// Here land_id takes tag 3, whereas in S2CGardenGrow it is tag 2; each message keeps its
        /// own tag numbering.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"land_id", DataFormat = DataFormat.TwosComplement)]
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
