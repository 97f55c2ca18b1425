/*
 * A repeated item_counts list of StructEggItemCount (tag 1) and a required int multiple (tag 2),
 * decoded together by protobuf-net.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructKnockEggResp")]
    public class S2CStructKnockEggResp : IExtensible
    {
        public S2CStructKnockEggResp() {}
        
        /// <summary>
        /// Never null; it holds the entries in the order they were sent and is empty when tag 1 is
        /// absent.
        /// </summary>
        private readonly List<StructEggItemCount> _item_counts = new List<StructEggItemCount>();
        [ProtoMember(1, Name=@"item_counts", DataFormat = DataFormat.Default)]
        public List<StructEggItemCount> item_counts
        {
          get { return _item_counts; }
        }
        /// <summary>
        /// Written even when it is 0 because IsRequired is set; a value of 2 encodes as bytes 10
        /// 02.
        /// </summary>
        private int _multiple;
        [ProtoMember(2, IsRequired = true, Name=@"multiple", DataFormat = DataFormat.TwosComplement)]
        public int multiple
        {
          get { return _multiple; }
          set { _multiple = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
