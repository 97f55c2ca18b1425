/*
 * Wraps a repeated list of StructBall entries as one protobuf-net message; the list is read-only
 * and filled in place on read, an empty list writes no bytes, and unknown fields go to the
 * extension object.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructLightBallPro")]
    public class S2CStructLightBallPro : IExtensible
    {
        public S2CStructLightBallPro() {}
        
      private readonly List<StructBall> _ball_pro = new List<StructBall>();
        [ProtoMember(1, Name=@"ball_pro", DataFormat = DataFormat.Default)]
        public List<StructBall> ball_pro
        {
          get { return _ball_pro; }
        }
    
    
       private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
