/*
 * Protobuf-net contract with a single repeated StructMissionState list at tag 1, kept alongside an
 * extension object for unrecognized fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace socket_struct
{
  [global::System.Serializable, ProtoContract(Name=@"S2CStructDailyMission")]
  public class S2CStructDailyMission : IExtensible
  {
    
    /// <summary>
    /// Entries keep wire order. The list is never null because it is created here and cannot be
    /// reassigned.
    /// </summary>
    private readonly List<StructMissionState> _mission = new List<StructMissionState>();
    [ProtoMember(1, Name=@"mission", DataFormat = DataFormat.Default)]
    public List<StructMissionState> mission
    {
      get { return _mission; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
