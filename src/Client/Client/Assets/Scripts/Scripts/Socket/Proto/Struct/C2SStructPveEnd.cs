/*
 * Four required integers, result, star, time and kills under tags 1 to 4, which protobuf-net
 * attributes map to and from protobuf bytes.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructPveEnd")]
    public class C2SStructPveEnd : IExtensible
    {
        public C2SStructPveEnd() {}
        
        private int _result;
        /// <summary>
        /// Every field here uses TwosComplement varints: a value below 128, such as 3, fits in one
        /// byte after its key, and each negative value needs ten.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
          get { return _result; }
          set { _result = value; }
        }
        private int _star;
        [ProtoMember(2, IsRequired = true, Name=@"star", DataFormat = DataFormat.TwosComplement)]
        public int star
        {
          get { return _star; }
          set { _star = value; }
        }
        private int _time;
        [ProtoMember(3, IsRequired = true, Name=@"time", DataFormat = DataFormat.TwosComplement)]
        public int time
        {
          get { return _time; }
          set { _time = value; }
        }
        private int _kills;
        [ProtoMember(4, IsRequired = true, Name=@"kills", DataFormat = DataFormat.TwosComplement)]
        public int kills
        {
          get { return _kills; }
          set { _kills = value; }
        }
    
    
        /// <summary>
        /// Receives fields with tags other than 1 to 4 during reading, so protobuf-net can write
        /// them back out.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
