/*
 * Pairs a required integer profession under tag 1 with a required role_name string under tag 2,
 * for protobuf-net serialization.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructRoleCreate")]
    public class C2SStructRoleCreate : IExtensible
    {
        public C2SStructRoleCreate() {}
        
        private int _profession;
        [ProtoMember(1, IsRequired = true, Name=@"profession", DataFormat = DataFormat.TwosComplement)]
        public int profession
        {
          get { return _profession; }
          set { _profession = value; }
        }
        private string _role_name;
        /// <summary>
        /// Encoded as a length-prefixed UTF-8 string; the prefix counts bytes, not characters, so a
        /// name made of multi-byte characters has a prefix larger than its character count.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"role_name", DataFormat = DataFormat.Default)]
        public string role_name
        {
          get { return _role_name; }
          set { _role_name = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
