/*
 * Declares two protobuf-net messages for mall data: a repeated list of StructMall entries, and a
 * result pairing a mall id with a count. Both ints are required and written on every serialize.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructMallList")]
    public class S2CStructMallList : IExtensible
    {
        public S2CStructMallList() {}
        
      /// <summary>
      /// Read-only and filled in place; an empty list is not written, so with no extension data the
      /// message body is zero bytes.
      /// </summary>
      private readonly List<StructMall> _mallList = new List<StructMall>();
        [ProtoMember(1, Name=@"mallList", DataFormat = DataFormat.Default)]
        public List<StructMall> mallList
        {
          get { return _mallList; }
        }
    
    
       private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
  
    [Serializable, ProtoContract(Name=@"S2CStructMallResult")]
    public class S2CStructMallResult : IExtensible
    {
        public S2CStructMallResult() {}
        
        private int _mall_id;
        /// <summary>
        /// Varint ints: an id of 150 with a count of 1 encodes as 08 96 01 10 01, five bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"mall_id", DataFormat = DataFormat.TwosComplement)]
        public int mall_id
        {
          get { return _mall_id; }
          set { _mall_id = value; }
        }
        private int _mall_count;
        [ProtoMember(2, IsRequired = true, Name=@"mall_count", DataFormat = DataFormat.TwosComplement)]
        public int mall_count
        {
          get { return _mall_count; }
          set { _mall_count = value; }
        }
    
    
       private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
