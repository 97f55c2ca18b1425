/*
 * Defines a protobuf-net message for one ranking table: a required name as field 1, column strings
 * as repeated field 2, and StructRankingInfo rows as repeated field 3. Both lists exist from
 * construction and have no setters, so the deserializer adds decoded entries to them.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructRankingTab")]
    public class StructRankingTab : IExtensible
    {
        public StructRankingTab() {}
        
        private string _name;
        [ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
        public string name
        {
          get { return _name; }
          set { _name = value; }
        }
        /// <summary>
        /// Each column is written as its own field-2 entry, and an empty list writes nothing for
        /// field 2.
        /// </summary>
        private readonly List<string> _columns = new List<string>();
        [ProtoMember(2, Name=@"columns", DataFormat = DataFormat.Default)]
        public List<string> columns
        {
          get { return _columns; }
        }
        private readonly List<StructRankingInfo> _infos = new List<StructRankingInfo>();
        [ProtoMember(3, Name=@"infos", DataFormat = DataFormat.Default)]
        public List<StructRankingInfo> infos
        {
          get { return _infos; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
