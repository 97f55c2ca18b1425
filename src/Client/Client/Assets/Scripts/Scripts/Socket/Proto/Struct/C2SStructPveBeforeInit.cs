/*
 * Carries ten required scalar fields under tags 1 to 10, which protobuf-net writes and reads
 * through the attributes. The integers travel as varints, session_id as a 64-bit varint, and x and
 * y as fixed four-byte floats. Each field is known on the wire by its tag number, not by its
 * property name, so both ends must agree on these numbers.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructPveBeforeInit")]
    public class C2SStructPveBeforeInit : IExtensible
    {
        public C2SStructPveBeforeInit() {}
        
        private int _data_type;
        /// <summary>
        /// TwosComplement writes the raw varint: 5 takes one byte, while a negative value takes ten
        /// because it is sign-extended to 64 bits.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"data_type", DataFormat = DataFormat.TwosComplement)]
        public int data_type
        {
          get { return _data_type; }
          set { _data_type = value; }
        }
        private int _data_id;
        [ProtoMember(2, IsRequired = true, Name=@"data_id", DataFormat = DataFormat.TwosComplement)]
        public int data_id
        {
          get { return _data_id; }
          set { _data_id = value; }
        }
        private long _session_id;
        /// <summary>
        /// Declared long, so ids beyond the int range round-trip intact; the varint grows with the
        /// value, up to ten bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"session_id", DataFormat = DataFormat.TwosComplement)]
        public long session_id
        {
          get { return _session_id; }
          set { _session_id = value; }
        }
        private int _order;
        [ProtoMember(4, IsRequired = true, Name=@"order", DataFormat = DataFormat.TwosComplement)]
        public int order
        {
          get { return _order; }
          set { _order = value; }
        }
        private float _x;
        /// <summary>
        /// With no DataFormat, a float is written as a fixed 32-bit value, so x costs four bytes
        /// plus its key whatever the number is; y below is encoded the same way.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name=@"x")]
        public float x
        {
          get { return _x; }
          set { _x = value; }
        }
        private float _y;
        [ProtoMember(6, IsRequired = true, Name=@"y")]
        public float y
        {
          get { return _y; }
          set { _y = value; }
        }
        private int _out_type;
        [ProtoMember(7, IsRequired = true, Name=@"out_type", DataFormat = DataFormat.TwosComplement)]
        public int out_type
        {
          get { return _out_type; }
          set { _out_type = value; }
        }
        private int _dir;
        [ProtoMember(8, IsRequired = true, Name=@"dir", DataFormat = DataFormat.TwosComplement)]
        public int dir
        {
          get { return _dir; }
          set { _dir = value; }
        }
        private int _num;
        [ProtoMember(9, IsRequired = true, Name=@"num", DataFormat = DataFormat.TwosComplement)]
        public int num
        {
          get { return _num; }
          set { _num = value; }
        }
        private int _next_scene;
        [ProtoMember(10, IsRequired = true, Name=@"next_scene", DataFormat = DataFormat.TwosComplement)]
        public int next_scene
        {
          get { return _next_scene; }
          set { _next_scene = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
