/*
 * Required long user_id, the required strings token and other_id, and a repeated list of
 * StructGateInfo entries, under tags 1 to 4. protobuf-net fills the scalar fields through their
 * setters and the gates list through its getter.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructLogined")]
    public class S2CStructLogined : IExtensible
    {
        public S2CStructLogined() {}
        
        /// <summary>
        /// A long varint under key 0x08; a user_id of 1,000,000 takes three bytes after the key.
        /// </summary>
        private long _user_id;
        [ProtoMember(1, IsRequired = true, Name=@"user_id", DataFormat = DataFormat.TwosComplement)]
        public long user_id
        {
          get { return _user_id; }
          set { _user_id = value; }
        }
        /// <summary>
        /// This field and other_id have no initializer and stay null until they are set or decoded.
        /// </summary>
        private string _token;
        [ProtoMember(2, IsRequired = true, Name=@"token", DataFormat = DataFormat.Default)]
        public string token
        {
          get { return _token; }
          set { _token = value; }
        }
        private string _other_id;
        [ProtoMember(3, IsRequired = true, Name=@"other_id", DataFormat = DataFormat.Default)]
        public string other_id
        {
          get { return _other_id; }
          set { _other_id = value; }
        }
        /// <summary>
        /// Read-only and never null; gate entries keep their wire order, and the list is empty when
        /// no tag 4 entries arrive.
        /// </summary>
        private readonly List<StructGateInfo> _gates = new List<StructGateInfo>();
        [ProtoMember(4, Name=@"gates", DataFormat = DataFormat.Default)]
        public List<StructGateInfo> gates
        {
          get { return _gates; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
