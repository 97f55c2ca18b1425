/*
 * Declares a protobuf-net message pairing a required string at tag 1 with a required int at tag 2.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructFriendAgree")]
    public class C2SStructFriendAgree : IExtensible
    {
        public C2SStructFriendAgree() {}
        
        private string _role_name;
        /// <summary>
        /// DataFormat.Default on a string means length-prefixed UTF-8 bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"role_name", DataFormat = DataFormat.Default)]
        public string role_name
        {
          get { return _role_name; }
          set { _role_name = value; }
        }
        private int _agree;
        /// <summary>
        /// agree is a plain int, not a bool, so any 32-bit value can be sent; the code here gives
        /// no meaning to specific values.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"agree", DataFormat = DataFormat.TwosComplement)]
        public int agree
        {
          get { return _agree; }
          set { _agree = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
