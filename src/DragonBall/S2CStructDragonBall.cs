/*
 * Protobuf-net contract wrapping one repeated message field at tag 1. Unknown incoming fields are
 * held in the extension object, so they survive a read followed by a write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace socket_struct
{
  [global::System.Serializable, ProtoContract(Name=@"S2CStructDragonBall")]
  public class S2CStructDragonBall : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    /// <summary>
    /// Getter-only and readonly, so it is never null, and deserializing appends into this same
    /// instance.
    /// </summary>
    private readonly List<StructDragonBall> _dragonBalls = new List<StructDragonBall>();
    [ProtoMember(1, Name=@"dragonBalls", DataFormat = DataFormat.Default)]
    public List<StructDragonBall> dragonBalls
    {
      get { return _dragonBalls; }
    }		
  }
}
