/*
 * Single required integer, page, under tag 1, serialized by protobuf-net.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructPvpRoomList")]
    public class C2SStructPvpRoomList : IExtensible
    {
        public C2SStructPvpRoomList() {}
        
        private int _page;
        /// <summary>
        /// A page value from 0 to 127 fits in one varint byte; larger pages take more bytes, and
        /// negative ones take ten.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"page", DataFormat = DataFormat.TwosComplement)]
        public int page
        {
          get { return _page; }
          set { _page = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
