/*
 * Carries mission_id, state and level as three required int fields in tags 1 to 3 of one
 * protobuf-net message.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructMissionState")]
    public class StructMissionState : IExtensible
    {
        public StructMissionState() {}
        
        private int _mission_id;
        [ProtoMember(1, IsRequired = true, Name=@"mission_id", DataFormat = DataFormat.TwosComplement)]
        public int mission_id
        {
          get { return _mission_id; }
          set { _mission_id = value; }
        }
        /// <summary>
        /// state is an int rather than an enum, so any value decodes without error, and no meaning
        /// is attached to it here.
        /// </summary>
        private int _state;
        [ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = DataFormat.TwosComplement)]
        public int state
        {
          get { return _state; }
          set { _state = value; }
        }
        private int _level;
        [ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
          get { return _level; }
          set { _level = value; }
        }
    
    
        /// <summary>
        /// Unknown tags received with this message are kept in this slot and written out again on
        /// the next serialization.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
