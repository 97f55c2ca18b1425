/*
 * A composite response built from other contract types: an optional role_info (tag 1), the
 * repeated day_counts and data_counts (tags 2 and 3), and an optional S2CStructEnterInfo (tag 4).
 * Each nested message is length-prefixed, so one Deserialize call decodes the whole tree.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructEnterResp")]
    public class S2CStructEnterResp : IExtensible
    {
        public S2CStructEnterResp() {}
        
        /// <summary>
        /// Stays null when tag 1 is absent from the payload.
        /// </summary>
        private StructRoleInfo _role_info = null;
        [ProtoMember(1, IsRequired = false, Name=@"role_info", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public StructRoleInfo role_info
        {
          get { return _role_info; }
          set { _role_info = value; }
        }
        /// <summary>
        /// This list and data_counts are created up front and filled through their getters; either
        /// may come back empty, never null.
        /// </summary>
        private readonly List<StructDayCount> _day_counts = new List<StructDayCount>();
        [ProtoMember(2, Name=@"day_counts", DataFormat = DataFormat.Default)]
        public List<StructDayCount> day_counts
        {
          get { return _day_counts; }
        }
        private readonly List<StructCount> _data_counts = new List<StructCount>();
        [ProtoMember(3, Name=@"data_counts", DataFormat = DataFormat.Default)]
        public List<StructCount> data_counts
        {
          get { return _data_counts; }
        }
        /// <summary>
        /// Nests S2CStructEnterInfo from this namespace, so a change to that type's tags also
        /// changes the encoding of this message.
        /// </summary>
        private S2CStructEnterInfo _enter_info = null;
        [ProtoMember(4, IsRequired = false, Name=@"enter_info", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public S2CStructEnterInfo enter_info
        {
          get { return _enter_info; }
          set { _enter_info = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
