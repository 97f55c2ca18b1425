/*
 * Protobuf message for a talk message: its kind from TalkMessageEnum, the sender's id, name and
 * vip value, the receiver's id and name, and the text. All seven fields are required.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructTalkMessage")]
    public class S2CStructTalkMessage : IExtensible
    {
        public S2CStructTalkMessage() {}
        
        /// <summary>
        /// The enum is sent as the varint of its number, so System goes out as 0 and PRIVATE as 3.
        /// </summary>
        private TalkMessageEnum _msg_type;
        [ProtoMember(1, IsRequired = true, Name=@"msg_type", DataFormat = DataFormat.TwosComplement)]
        public TalkMessageEnum msg_type
        {
          get { return _msg_type; }
          set { _msg_type = value; }
        }
        private long _send_role_id;
        [ProtoMember(2, IsRequired = true, Name=@"send_role_id", DataFormat = DataFormat.TwosComplement)]
        public long send_role_id
        {
          get { return _send_role_id; }
          set { _send_role_id = value; }
        }
        /// <summary>
        /// Strings use the Default format, which writes them as length-prefixed UTF-8 bytes.
        /// </summary>
        private string _send_role_name;
        [ProtoMember(3, IsRequired = true, Name=@"send_role_name", DataFormat = DataFormat.Default)]
        public string send_role_name
        {
          get { return _send_role_name; }
          set { _send_role_name = value; }
        }
        private int _send_role_vip;
        [ProtoMember(4, IsRequired = true, Name=@"send_role_vip", DataFormat = DataFormat.TwosComplement)]
        public int send_role_vip
        {
          get { return _send_role_vip; }
          set { _send_role_vip = value; }
        }
        /// <summary>
        /// Receiver fields sit beside the sender fields as numbers 5 and 6; because they are
        /// required, they are written even when zero or empty.
        /// </summary>
        private long _receive_role_id;
        [ProtoMember(5, IsRequired = true, Name=@"receive_role_id", DataFormat = DataFormat.TwosComplement)]
        public long receive_role_id
        {
          get { return _receive_role_id; }
          set { _receive_role_id = value; }
        }
        private string _receive_role_name;
        [ProtoMember(6, IsRequired = true, Name=@"receive_role_name", DataFormat = DataFormat.Default)]
        public string receive_role_name
        {
          get { return _receive_role_name; }
          set { _receive_role_name = value; }
        }
        private string _message;
        [ProtoMember(7, IsRequired = true, Name=@"message", DataFormat = DataFormat.Default)]
        public string message
        {
          get { return _message; }
          set { _message = value; }
        }

        /// <summary>
        /// Nested enum, so elsewhere it is named S2CStructTalkMessage.TalkMessageEnum; the
        /// ProtoEnum names tie each member to its schema name, while the wire carries only the
        /// numbers 0 to 3.
        /// </summary>
        [ProtoContract(Name=@"TalkMessageEnum")]
        public enum TalkMessageEnum
        {
            [ProtoEnum(Name=@"System")]
            System = 0,
            [ProtoEnum(Name=@"WORLD")]
            WORLD = 1,
            [ProtoEnum(Name=@"TRADEUNION")]
            TRADEUNION = 2,
            [ProtoEnum(Name=@"PRIVATE")]
            PRIVATE = 3
        }
    
    
        /// <summary>
        /// Unknown field numbers met during decoding are kept here and written back out if the
        /// instance is encoded again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
