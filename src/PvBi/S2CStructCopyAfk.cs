/*
 * Protobuf-net contract of five optional 32-bit varint counters at tags 1 to 5, followed by two
 * repeated message lists at tags 6 and 7. Each counter starts at zero and carries DefaultValue
 * zero, so a zero is left off the wire and a missing field reads back as zero. The lists are
 * readonly and filled in place.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace socket_struct
{
	[global::System.Serializable, ProtoContract(Name=@"S2CStructCopyAfk")]
	public class S2CStructCopyAfk : IExtensible
	{
		private int _copy_id = default(int);
		/// <summary>
		/// DefaultValue must match the initializer. If they differed, an omitted field would read
		/// back as the initializer value, not the declared default.
		/// </summary>
		[DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name=@"copy_id", DataFormat = DataFormat.TwosComplement)]
		public int copy_id
		{
			get { return _copy_id; }
			set { _copy_id = value; }
		}
		
		private int _total_count = default(int);
		[ProtoMember(2, IsRequired = false, Name=@"total_count", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int total_count
		{
			get { return _total_count; }
			set { _total_count = value; }
		}
		
		private int _call_result_count = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"call_result_count", DataFormat = DataFormat.TwosComplement)]
		public int call_result_count
		{
			get { return _call_result_count; }
			set { _call_result_count = value; }
		}
		
		private int _interval = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name=@"interval", DataFormat = DataFormat.TwosComplement)]
		public int interval
		{
			get { return _interval; }
			set { _interval = value; }
		}
		
		private int _left_time = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(5, IsRequired = false, Name=@"left_time", DataFormat = DataFormat.TwosComplement)]
		public int left_time
		{
			get { return _left_time; }
			set { _left_time = value; }
		}
		
		/// <summary>
		/// Items from tag 6 are appended in wire order, and repeated entries are neither merged nor
		/// deduplicated.
		/// </summary>
		private readonly List<StructAfkReward> _rewards = new List<StructAfkReward>();
		[ProtoMember(6, Name=@"rewards", DataFormat = DataFormat.Default)]
		public List<StructAfkReward> rewards
		{
			get { return _rewards; }
		}
		
		private readonly List<StructMonsterCount> _monster = new List<StructMonsterCount>();
		[ProtoMember(7, Name=@"monster", DataFormat = DataFormat.Default)]
		public List<StructMonsterCount> monster
		{
			get { return _monster; }
		}

    /// <summary>
    /// Holds fields with unrecognized tags, so a read followed by a write keeps them.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
