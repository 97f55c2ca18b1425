/*
 * Holds four required int fields, infoId, effect, value and is_locked, as one protobuf-net
 * message; StructGlyphsHole carries a list of these.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructGlyphsInfo")]
    public class StructGlyphsInfo : IExtensible
    {
        public StructGlyphsInfo() {}
        
        private int _infoId;
        [ProtoMember(1, IsRequired = true, Name=@"infoId", DataFormat = DataFormat.TwosComplement)]
        public int infoId
        {
          get { return _infoId; }
          set { _infoId = value; }
        }
        private int _effect;
        [ProtoMember(2, IsRequired = true, Name=@"effect", DataFormat = DataFormat.TwosComplement)]
        public int effect
        {
          get { return _effect; }
          set { _effect = value; }
        }
        private int _value;
        /// <summary>
        /// A field that is required with TwosComplement is still sent when it is zero. A value of 0
        /// costs two bytes, 18 00, where 18 is field 3 as a varint.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"value", DataFormat = DataFormat.TwosComplement)]
        public int value
        {
          get { return _value; }
          set { _value = value; }
        }
        private int _is_locked;
        /// <summary>
        /// Any int is accepted for is_locked, and nothing here limits it to flag values. Like the
        /// other fields it is written even at 0, as 20 00.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name=@"is_locked", DataFormat = DataFormat.TwosComplement)]
        public int is_locked
        {
          get { return _is_locked; }
          set { _is_locked = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
