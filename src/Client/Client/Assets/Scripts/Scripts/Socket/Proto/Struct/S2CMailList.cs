/*
 * Holds one repeated list, mails of StructMail under tag 1, which protobuf-net appends to while
 * reading.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CMailList")]
    public class S2CMailList : IExtensible
    {
        public S2CMailList() {}
        
        /// <summary>
        /// Created once and never reassigned, so a message with no mails reads as an empty list.
        /// </summary>
        private readonly List<StructMail> _mails = new List<StructMail>();
        [ProtoMember(1, Name=@"mails", DataFormat = DataFormat.Default)]
        public List<StructMail> mails
        {
          get { return _mails; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
