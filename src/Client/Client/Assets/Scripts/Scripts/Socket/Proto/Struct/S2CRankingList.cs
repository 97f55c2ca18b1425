/*
 * Decodes and encodes, through protobuf-net, a message with an int type, a string date and a
 * repeated list of StructRankingTab entries. Fields are matched by tag numbers 1 to 3, not by
 * name, so renumbering a member breaks compatibility with the other side.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CRankingList")]
    public class S2CRankingList : IExtensible
    {
        public S2CRankingList() {}
        
        private int _type;
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
          get { return _type; }
          set { _type = value; }
        }
        private string _date;
        [ProtoMember(2, IsRequired = true, Name=@"date", DataFormat = DataFormat.Default)]
        public string date
        {
          get { return _date; }
          set { _date = value; }
        }
        /// <summary>
        /// Read-only and created up front, so tabs is never null; each decoded entry is appended
        /// through the getter.
        /// </summary>
        private readonly List<StructRankingTab> _tabs = new List<StructRankingTab>();
        [ProtoMember(3, Name=@"tabs", DataFormat = DataFormat.Default)]
        public List<StructRankingTab> tabs
        {
          get { return _tabs; }
        }
    
    
        /// <summary>
        /// Holds fields with tags this class doesn't declare so they survive a decode and
        /// re-encode; it is created only when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
