/*
 * Declares a protobuf-net message whose only field is a repeated StructCount list at tag 1.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructCopyAfkOffline")]
    public class C2SStructCopyAfkOffline : IExtensible
    {
        public C2SStructCopyAfkOffline() {}
        
        /// <summary>
        /// Readonly and pre-created, so the property never returns null; an empty list puts no
        /// bytes on the wire.
        /// </summary>
        private readonly List<StructCount> _monsters = new List<StructCount>();
        [ProtoMember(1, Name=@"monsters", DataFormat = DataFormat.Default)]
        public List<StructCount> monsters
        {
          get { return _monsters; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
