/*
 * Three required integers, room_id, order and scene_id under tags 1, 2 and 3, which protobuf-net
 * serializes through the attributes on each property.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructPveCopyOrder")]
    public class C2SStructPveCopyOrder : IExtensible
    {
        public C2SStructPveCopyOrder() {}
        
        private int _room_id;
        /// <summary>
        /// Because the field is required, an unset room_id goes out as 0 instead of being omitted.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"room_id", DataFormat = DataFormat.TwosComplement)]
        public int room_id
        {
          get { return _room_id; }
          set { _room_id = value; }
        }
        private int _order;
        [ProtoMember(2, IsRequired = true, Name=@"order", DataFormat = DataFormat.TwosComplement)]
        public int order
        {
          get { return _order; }
          set { _order = value; }
        }
        private int _scene_id;
        [ProtoMember(3, IsRequired = true, Name=@"scene_id", DataFormat = DataFormat.TwosComplement)]
        public int scene_id
        {
          get { return _scene_id; }
          set { _scene_id = value; }
        }
    
    
        /// <summary>
        /// Keeps any fields read with tags this class does not declare; it is created only when
        /// asked for with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
