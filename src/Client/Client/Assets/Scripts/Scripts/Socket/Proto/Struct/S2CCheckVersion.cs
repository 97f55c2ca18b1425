/*
 * Holds a required integer version under tag 1 and three required strings, title, text1 and text2,
 * under tags 2 to 4, which protobuf-net maps to and from protobuf bytes.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CCheckVersion")]
    public class S2CCheckVersion : IExtensible
    {
        public S2CCheckVersion() {}
        
        private int _version;
        /// <summary>
        /// version travels as a TwosComplement varint; a version of 200 needs two bytes, because
        /// values of 128 and above spill into a second byte.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"version", DataFormat = DataFormat.TwosComplement)]
        public int version
        {
          get { return _version; }
          set { _version = value; }
        }
        private string _title;
        [ProtoMember(2, IsRequired = true, Name=@"title", DataFormat = DataFormat.Default)]
        public string title
        {
          get { return _title; }
          set { _title = value; }
        }
        private string _text1;
        /// <summary>
        /// text1 and text2 are independent string fields, told apart only by their tags 3 and 4.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"text1", DataFormat = DataFormat.Default)]
        public string text1
        {
          get { return _text1; }
          set { _text1 = value; }
        }
        private string _text2;
        [ProtoMember(4, IsRequired = true, Name=@"text2", DataFormat = DataFormat.Default)]
        public string text2
        {
          get { return _text2; }
          set { _text2 = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
