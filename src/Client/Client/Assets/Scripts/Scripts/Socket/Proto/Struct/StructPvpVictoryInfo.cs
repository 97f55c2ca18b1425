/*
 * Carries win_times and lose_times as two required ints in tags 1 and 2 of one protobuf-net
 * message.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructPvpVictoryInfo")]
    public class StructPvpVictoryInfo : IExtensible
    {
        public StructPvpVictoryInfo() {}
        
        /// <summary>
        /// No total or ratio is stored. For example, 7 wins and 3 losses encode as 08 07 10 03, and
        /// any total or ratio must be computed by whoever reads them. Zero counts are still
        /// written.
        /// </summary>
        private int _win_times;
        [ProtoMember(1, IsRequired = true, Name=@"win_times", DataFormat = DataFormat.TwosComplement)]
        public int win_times
        {
          get { return _win_times; }
          set { _win_times = value; }
        }
        private int _lose_times;
        [ProtoMember(2, IsRequired = true, Name=@"lose_times", DataFormat = DataFormat.TwosComplement)]
        public int lose_times
        {
          get { return _lose_times; }
          set { _lose_times = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
