/*
 * Holds five required fields under tags 1 to 5: the integer type, the 64-bit role_id, and the
 * strings role_name, content and flag, which protobuf-net writes as varints and as length-prefixed
 * UTF-8 respectively.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructTradeUnionOperate")]
    public class C2SStructTradeUnionOperate : IExtensible
    {
        public C2SStructTradeUnionOperate() {}
        
        private int _type;
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
          get { return _type; }
          set { _type = value; }
        }
        private long _role_id;
        /// <summary>
        /// role_id is a long, unlike the integer type before it, so it keeps values beyond the
        /// 32-bit range when encoded as a varint.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
        public long role_id
        {
          get { return _role_id; }
          set { _role_id = value; }
        }
        private string _role_name;
        [ProtoMember(3, IsRequired = true, Name=@"role_name", DataFormat = DataFormat.Default)]
        public string role_name
        {
          get { return _role_name; }
          set { _role_name = value; }
        }
        private string _content;
        [ProtoMember(4, IsRequired = true, Name=@"content", DataFormat = DataFormat.Default)]
        public string content
        {
          get { return _content; }
          set { _content = value; }
        }
        private string _flag;
        /// <summary>
        /// flag here is a string, whereas C2SStructTradeUnionApply declares its flag as an integer;
        /// the two are separate fields of separate messages.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name=@"flag", DataFormat = DataFormat.Default)]
        public string flag
        {
          get { return _flag; }
          set { _flag = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
