/*
 * Holds a chapter id, a repeated list of StructChapterReward entries and an optional reward flag
 * as one protobuf-net message, with unknown fields kept in the extension object.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructChapterReward")]
    public class S2CStructChapterReward : IExtensible
    {
        public S2CStructChapterReward() {}
        
        private int _chapterId;
        [ProtoMember(1, IsRequired = true, Name=@"chapterId", DataFormat = DataFormat.TwosComplement)]
        public int chapterId
        {
          get { return _chapterId; }
          set { _chapterId = value; }
        }
      private readonly List<StructChapterReward> _chapterReward = new List<StructChapterReward>();
        [ProtoMember(2, Name=@"chapterReward", DataFormat = DataFormat.Default)]
        public List<StructChapterReward> chapterReward
        {
          get { return _chapterReward; }
        }
    
        /// <summary>
        /// Optional with default 0: a value of 0 is never written, and a missing field reads back
        /// as 0, so a reader cannot tell a sent 0 from nothing sent; a value of 1 costs two bytes,
        /// 18 01.
        /// </summary>
        private int _hasReward = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"hasReward", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int hasReward
        {
          get { return _hasReward; }
          set { _hasReward = value; }
        }
    
    
       private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
