/*
 * Three required integers, result, room_id and money under tags 1 to 3, which protobuf-net turns
 * into varint fields.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructPveServerEnd")]
    public class C2SStructPveServerEnd : IExtensible
    {
        public C2SStructPveServerEnd() {}
        
        private int _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
          get { return _result; }
          set { _result = value; }
        }
        private int _room_id;
        [ProtoMember(2, IsRequired = true, Name=@"room_id", DataFormat = DataFormat.TwosComplement)]
        public int room_id
        {
          get { return _room_id; }
          set { _room_id = value; }
        }
        private int _money;
        /// <summary>
        /// money is an int, so it is limited to the 32-bit signed range; as a TwosComplement
        /// varint, 300 takes two bytes while a negative amount takes ten.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"money", DataFormat = DataFormat.TwosComplement)]
        public int money
        {
          get { return _money; }
          set { _money = value; }
        }
    
    
        /// <summary>
        /// Holds fields with unrecognized tags met while reading.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
