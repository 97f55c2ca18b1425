/*
 * Protobuf-net contract with a required string at tag 1, a required int at tag 2 and three
 * optional strings at tags 3 to 5.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace socket_struct
{
  [global::System.Serializable, ProtoContract(Name=@"S2CStructMarquee")]
  public class S2CStructMarquee : IExtensible
  {
    
    /// <summary>
    /// Unlike the args, this string has no initializer, so it is null until set.
    /// </summary>
    private string _role_name;
    [ProtoMember(1, IsRequired = true, Name=@"role_name", DataFormat = DataFormat.Default)]
    public string role_name
    {
      get { return _role_name; }
      set { _role_name = value; }
    }

    private int _type;
    [ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
		
		/// <summary>
		/// Starts as the empty string, which is also its DefaultValue, so an empty value is not
		/// written and a missing tag 3 reads back as empty rather than null. arg2 and arg3 follow
		/// the same rule.
		/// </summary>
		private string _arg1 = "";
		[ProtoMember(3, IsRequired = false, Name=@"arg1", DataFormat = DataFormat.Default), DefaultValue("")]
		public string arg1
		{
			get { return _arg1; }
			set { _arg1 = value; }
		}
		
		private string _arg2 = "";
		[ProtoMember(4, IsRequired = false, Name=@"arg2", DataFormat = DataFormat.Default), DefaultValue("")]
		public string arg2
		{
			get { return _arg2; }
			set { _arg2 = value; }
		}
		
		private string _arg3 = "";
		[ProtoMember(5, IsRequired = false, Name=@"arg3", DataFormat = DataFormat.Default), DefaultValue("")]
		public string arg3
		{
			get { return _arg3; }
			set { _arg3 = value; }
		}
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
