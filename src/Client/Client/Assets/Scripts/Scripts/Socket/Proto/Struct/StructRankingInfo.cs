/*
 * Describes one ranking entry as five required fields in tags 1 to 5: ranking, roleId, roleName,
 * profession and rankData.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructRankingInfo")]
    public class StructRankingInfo : IExtensible
    {
        public StructRankingInfo() {}
        
        /// <summary>
        /// ranking comes first on the wire under header 08, ahead of the 64-bit roleId under header
        /// 10.
        /// </summary>
        private int _ranking;
        [ProtoMember(1, IsRequired = true, Name=@"ranking", DataFormat = DataFormat.TwosComplement)]
        public int ranking
        {
          get { return _ranking; }
          set { _ranking = value; }
        }
        /// <summary>
        /// roleId is a long, like StructFriend.roleId, so ids beyond int range pass through intact.
        /// </summary>
        private long _roleId;
        [ProtoMember(2, IsRequired = true, Name=@"roleId", DataFormat = DataFormat.TwosComplement)]
        public long roleId
        {
          get { return _roleId; }
          set { _roleId = value; }
        }
        private string _roleName;
        [ProtoMember(3, IsRequired = true, Name=@"roleName", DataFormat = DataFormat.Default)]
        public string roleName
        {
          get { return _roleName; }
          set { _roleName = value; }
        }
        private int _profession;
        [ProtoMember(4, IsRequired = true, Name=@"profession", DataFormat = DataFormat.TwosComplement)]
        public int profession
        {
          get { return _profession; }
          set { _profession = value; }
        }
        /// <summary>
        /// rankData is a single int, and this class gives it no meaning. Negative values cost ten
        /// bytes as plain varints.
        /// </summary>
        private int _rankData;
        [ProtoMember(5, IsRequired = true, Name=@"rankData", DataFormat = DataFormat.TwosComplement)]
        public int rankData
        {
          get { return _rankData; }
          set { _rankData = value; }
        }
    
    
        /// <summary>
        /// This holder for undeclared tags is created on demand and stays null when the message
        /// carries none.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
