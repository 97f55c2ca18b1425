/*
 * Carries one mall activity: begin and end times as required strings in tags 1 and 2, and its
 * StructMallActivityItem entries as repeated tag 3.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructMallActivity")]
    public class StructMallActivity : IExtensible
    {
        public StructMallActivity() {}
        
        /// <summary>
        /// The times are kept as strings, so no parsing or ordering check happens during
        /// serialization.
        /// </summary>
        private string _beginTime;
        [ProtoMember(1, IsRequired = true, Name=@"beginTime", DataFormat = DataFormat.Default)]
        public string beginTime
        {
          get { return _beginTime; }
          set { _beginTime = value; }
        }
        private string _endTime;
        [ProtoMember(2, IsRequired = true, Name=@"endTime", DataFormat = DataFormat.Default)]
        public string endTime
        {
          get { return _endTime; }
          set { _endTime = value; }
        }
        /// <summary>
        /// This list has only a getter. Decoded items are appended to the list created here, so it
        /// is never null, and an empty list writes nothing.
        /// </summary>
        private readonly List<StructMallActivityItem> _items = new List<StructMallActivityItem>();
        [ProtoMember(3, Name=@"items", DataFormat = DataFormat.Default)]
        public List<StructMallActivityItem> items
        {
          get { return _items; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
