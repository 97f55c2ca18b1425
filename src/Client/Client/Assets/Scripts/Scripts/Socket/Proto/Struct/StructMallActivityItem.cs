/*
 * Holds one activity item as four required int fields, itemId, saleCount, roleBuyTimes and sale,
 * in tags 1 to 4.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructMallActivityItem")]
    public class StructMallActivityItem : IExtensible
    {
        public StructMallActivityItem() {}
        
        private int _itemId;
        [ProtoMember(1, IsRequired = true, Name=@"itemId", DataFormat = DataFormat.TwosComplement)]
        public int itemId
        {
          get { return _itemId; }
          set { _itemId = value; }
        }
        /// <summary>
        /// saleCount and roleBuyTimes are separate counters. Nothing in this class compares them or
        /// keeps them in step.
        /// </summary>
        private int _saleCount;
        [ProtoMember(2, IsRequired = true, Name=@"saleCount", DataFormat = DataFormat.TwosComplement)]
        public int saleCount
        {
          get { return _saleCount; }
          set { _saleCount = value; }
        }
        private int _roleBuyTimes;
        [ProtoMember(3, IsRequired = true, Name=@"roleBuyTimes", DataFormat = DataFormat.TwosComplement)]
        public int roleBuyTimes
        {
          get { return _roleBuyTimes; }
          set { _roleBuyTimes = value; }
        }
        /// <summary>
        /// Tag 4 has the field header 20 hex. With sale at 50, the field encodes as 20 32.
        /// </summary>
        private int _sale;
        [ProtoMember(4, IsRequired = true, Name=@"sale", DataFormat = DataFormat.TwosComplement)]
        public int sale
        {
          get { return _sale; }
          set { _sale = value; }
        }
    
    
        /// <summary>
        /// Extension storage is created on demand. A message with only the four declared tags
        /// leaves it null.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
