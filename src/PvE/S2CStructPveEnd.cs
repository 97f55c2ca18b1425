/*
 * Protobuf-net contract of four 32-bit varint fields: three optional ones at tags 1 to 3, whose
 * zero values are skipped on write, and a required result at tag 4 that is always written.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace socket_struct
{
	[global::System.Serializable, ProtoContract(Name=@"S2CStructPveEnd")]
	public class S2CStructPveEnd : IExtensible
	{
		/// <summary>
		/// Has no initializer, but an int starts at zero anyway, matching DefaultValue, so a
		/// missing field reads as zero.
		/// </summary>
		private int _time;
		[DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}

		private int _death_monster;
		[ProtoMember(2, IsRequired = false, Name=@"death_monster", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int death_monster
		{
			get { return _death_monster; }
			set { _death_monster = value; }
		}

		private int _star;
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"star", DataFormat = DataFormat.TwosComplement)]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}

		/// <summary>
		/// Required, so result is sent even when zero.
		/// </summary>
		private int _result;
		[ProtoMember(4, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
}
