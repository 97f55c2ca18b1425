/*
 * Carries a single required mailId in tag 1 as a protobuf-net message, plus an extension slot for
 * undeclared fields.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructMail")]
    public class StructMail : IExtensible
    {
        public StructMail() {}
        
        private int _mailId;
        /// <summary>
        /// Because the field is required, it is written even when mailId is 0, so a zero id still
        /// produces the two bytes 08 00.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"mailId", DataFormat = DataFormat.TwosComplement)]
        public int mailId
        {
          get { return _mailId; }
          set { _mailId = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
