/*
 * Protobuf-net contract with one required 32-bit varint, copy_order at tag 1, which is written
 * even when zero. Unknown fields are kept in the extension object.
 */
using System;
using ProtoBuf;

namespace socket_struct
{
  [global::System.Serializable, ProtoContract(Name=@"S2CStructPveGameCopyOrderStart")]
  public class S2CStructPveGameCopyOrderStart : IExtensible
  {
    
    private int _copy_order;
		[ProtoMember(1, IsRequired = true, Name=@"copy_order", DataFormat = DataFormat.TwosComplement)]
		public int copy_order
		{
			get { return _copy_order; }
			set { _copy_order = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
