/*
 * Protobuf-net contract of six 32-bit varint fields. Tags 1 to 3 and 6 are required and always
 * written, while tags 4 and 5 are optional with zero as their default. Declaration order follows
 * the tags, though the wire matches by number. S2CStructResetDailyData embeds this as its optional
 * tag 1.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace socket_struct
{
  [global::System.Serializable, ProtoContract(Name=@"S2CStructGoldenApple")]
  public class S2CStructGoldenApple : IExtensible
  {
    
    private int _max_count;
    [ProtoMember(1, IsRequired = true, Name=@"max_count", DataFormat = DataFormat.TwosComplement)]
    public int max_count
    {
      get { return _max_count; }
      set { _max_count = value; }
    }
    private int _money_use_count;
    [ProtoMember(2, IsRequired = true, Name=@"money_use_count", DataFormat = DataFormat.TwosComplement)]
    public int money_use_count
    {
      get { return _money_use_count; }
      set { _money_use_count = value; }
    }
    private int _exploit_use_count;
    [ProtoMember(3, IsRequired = true, Name=@"exploit_use_count", DataFormat = DataFormat.TwosComplement)]
    public int exploit_use_count
    {
      get { return _exploit_use_count; }
      set { _exploit_use_count = value; }
    }
		
		/// <summary>
		/// Optional with DefaultValue zero: a zero value is skipped on write, and a missing field
		/// reads back as zero from the initializer.
		/// </summary>
		private int _money = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name=@"money", DataFormat = DataFormat.TwosComplement)]
		public int money
		{
			get { return _money; }
			set { _money = value; }
		}
		
		private int _exploit = default(int);
		[ProtoMember(5, IsRequired = false, Name=@"exploit", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int exploit
		{
			get { return _exploit; }
			set { _exploit = value; }
		}

    /// <summary>
    /// Required like tags 1 to 3 but placed after the optional pair, and it is written even when
    /// zero.
    /// </summary>
    private int _crit_count;
    [ProtoMember(6, IsRequired = true, Name=@"crit_count", DataFormat = DataFormat.TwosComplement)]
    public int crit_count
    {
      get { return _crit_count; }
      set { _crit_count = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
