/*
 * Declares a protobuf-net message with a single required 32-bit int at tag 1.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructMallActivityBuy")]
    public class C2SStructMallActivityBuy : IExtensible
    {
        public C2SStructMallActivityBuy() {}
        
        private int _itemId;
        /// <summary>
        /// Its wire name is camelCase itemId, unlike the snake_case names elsewhere; the binary
        /// format identifies it only by tag 1, not by this name.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"itemId", DataFormat = DataFormat.TwosComplement)]
        public int itemId
        {
          get { return _itemId; }
          set { _itemId = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
