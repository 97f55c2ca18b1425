/*
 * Carries one plot of land as listed in StructGarden. Its required type, state and cd_time are in
 * tags 1 to 3, and an optional nested StructSeed is in tag 4.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructLand")]
    public class StructLand : IExtensible
    {
        public StructLand() {}
        
        private int _type;
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
          get { return _type; }
          set { _type = value; }
        }
        private int _state;
        [ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = DataFormat.TwosComplement)]
        public int state
        {
          get { return _state; }
          set { _state = value; }
        }
        private long _cd_time;
        /// <summary>
        /// cd_time is a 64-bit varint. Large positive values up to long.MaxValue need up to nine
        /// payload bytes, and negative ones need ten.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"cd_time", DataFormat = DataFormat.TwosComplement)]
        public long cd_time
        {
          get { return _cd_time; }
          set { _cd_time = value; }
        }
        /// <summary>
        /// This field is optional with DefaultValue(null). When seed is null, tag 4 is left out
        /// entirely. When the tag is absent on input the property stays null, so readers must check
        /// it before use.
        /// </summary>
        private StructSeed _seed = null;
        [ProtoMember(4, IsRequired = false, Name=@"seed", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public StructSeed seed
        {
          get { return _seed; }
          set { _seed = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
