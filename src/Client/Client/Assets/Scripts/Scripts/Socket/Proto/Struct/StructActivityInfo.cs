/*
 * Protobuf message describing an activity. It holds an int id; a name, title and content; begin
 * and end times as strings; an end time as a long; and a repeated list of StructActivityRewardInfo
 * entries.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructActivityInfo")]
    public class StructActivityInfo : IExtensible
    {
        public StructActivityInfo() {}
        
        /// <summary>
        /// Field 1, a required int that is written even when zero.
        /// </summary>
        private int _activityId;
        [ProtoMember(1, IsRequired = true, Name=@"activityId", DataFormat = DataFormat.TwosComplement)]
        public int activityId
        {
          get { return _activityId; }
          set { _activityId = value; }
        }
        /// <summary>
        /// Required string fields 2 to 6 are each written as length-prefixed UTF-8.
        /// </summary>
        private string _activityName;
        [ProtoMember(2, IsRequired = true, Name=@"activityName", DataFormat = DataFormat.Default)]
        public string activityName
        {
          get { return _activityName; }
          set { _activityName = value; }
        }
        private string _title;
        [ProtoMember(3, IsRequired = true, Name=@"title", DataFormat = DataFormat.Default)]
        public string title
        {
          get { return _title; }
          set { _title = value; }
        }
        private string _content;
        [ProtoMember(4, IsRequired = true, Name=@"content", DataFormat = DataFormat.Default)]
        public string content
        {
          get { return _content; }
          set { _content = value; }
        }
        /// <summary>
        /// Begin and end times travel as strings and are not parsed here. endTime also exists as
        /// the 64-bit longEndTime, and nothing in this type keeps the two in step.
        /// </summary>
        private string _beginTime;
        [ProtoMember(5, IsRequired = true, Name=@"beginTime", DataFormat = DataFormat.Default)]
        public string beginTime
        {
          get { return _beginTime; }
          set { _beginTime = value; }
        }
        private string _endTime;
        [ProtoMember(6, IsRequired = true, Name=@"endTime", DataFormat = DataFormat.Default)]
        public string endTime
        {
          get { return _endTime; }
          set { _endTime = value; }
        }
        /// <summary>
        /// Field 7, a signed varint long; this type does not set its unit.
        /// </summary>
        private long _longEndTime;
        [ProtoMember(7, IsRequired = true, Name=@"longEndTime", DataFormat = DataFormat.TwosComplement)]
        public long longEndTime
        {
          get { return _longEndTime; }
          set { _longEndTime = value; }
        }
        /// <summary>
        /// Field 8 is the only repeated member. Each entry is its own length-delimited sub-message,
        /// decoded into this list in wire order, and an empty list sends nothing.
        /// </summary>
        private readonly List<StructActivityRewardInfo> _activityRewards = new List<StructActivityRewardInfo>();
        [ProtoMember(8, Name=@"activityRewards", DataFormat = DataFormat.Default)]
        public List<StructActivityRewardInfo> activityRewards
        {
          get { return _activityRewards; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
