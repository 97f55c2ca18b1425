/*
 * A required string data under tag 1 and a required int money under tag 2, handled by
 * protobuf-net.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructGodLampInfo")]
    public class S2CStructGodLampInfo : IExtensible
    {
        public S2CStructGodLampInfo() {}
        
        /// <summary>
        /// DataFormat.Default makes this a length-prefixed UTF-8 string, so its length is carried
        /// on the wire with the text.
        /// </summary>
        private string _data = "";
        [ProtoMember(1, IsRequired = true, Name=@"data", DataFormat = DataFormat.Default)]
        public string data
        {
          get { return _data; }
          set { _data = value; }
        }

        /// <summary>
        /// Tag 2 varint: a money value of 100 encodes as bytes 10 64.
        /// </summary>
        private int _money;
        [ProtoMember(2, IsRequired = true, Name=@"money", DataFormat = DataFormat.TwosComplement)]
        public int money
        {
          get { return _money; }
          set { _money = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
