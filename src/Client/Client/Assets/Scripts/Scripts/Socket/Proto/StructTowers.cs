/*
 * Declares two protobuf-net messages: a repeated list of StructTowerAttr entries, and a result
 * holding a repeated list of StructReward entries plus four required ints for a rewarded flag, the
 * last copy id and the next chapter and copy ids. Lists are filled in place on read, and required
 * ints are written every time.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructTowerInfo")]
    public class S2CStructTowerInfo : IExtensible
    {
        public S2CStructTowerInfo() {}
        
      private readonly List<StructTowerAttr> _towerAttrs = new List<StructTowerAttr>();
        [ProtoMember(1, Name=@"towerAttrs", DataFormat = DataFormat.Default)]
        public List<StructTowerAttr> towerAttrs
        {
          get { return _towerAttrs; }
        }
    
    
       private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
  
    [Serializable, ProtoContract(Name=@"S2CStructTowerPassed")]
    public class S2CStructTowerPassed : IExtensible
    {
        public S2CStructTowerPassed() {}
        
      /// <summary>
      /// copyRewards is read-only; each reward comes as a length-prefixed tag 0A entry and is
      /// appended in arrival order, and no rewards means no bytes for this field.
      /// </summary>
      private readonly List<StructReward> _copyRewards = new List<StructReward>();
        [ProtoMember(1, Name=@"copyRewards", DataFormat = DataFormat.Default)]
        public List<StructReward> copyRewards
        {
          get { return _copyRewards; }
        }
    
        private int _is_rewarded;
        /// <summary>
        /// is_rewarded is an int, not a bool, and is always written, so a 0 goes out as 10 00.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"is_rewarded", DataFormat = DataFormat.TwosComplement)]
        public int is_rewarded
        {
          get { return _is_rewarded; }
          set { _is_rewarded = value; }
        }
        private int _last_copy_id;
        [ProtoMember(3, IsRequired = true, Name=@"last_copy_id", DataFormat = DataFormat.TwosComplement)]
        public int last_copy_id
        {
          get { return _last_copy_id; }
          set { _last_copy_id = value; }
        }
        private int _next_chapter_id;
        /// <summary>
        /// Next chapter and copy ids sit at tags 4 and 5 as varints; an id of 200 takes two bytes,
        /// C8 01.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name=@"next_chapter_id", DataFormat = DataFormat.TwosComplement)]
        public int next_chapter_id
        {
          get { return _next_chapter_id; }
          set { _next_chapter_id = value; }
        }
        private int _next_copy_id;
        [ProtoMember(5, IsRequired = true, Name=@"next_copy_id", DataFormat = DataFormat.TwosComplement)]
        public int next_copy_id
        {
          get { return _next_copy_id; }
          set { _next_copy_id = value; }
        }
    
    
       private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
