/*
 * Declares a protobuf-net message whose only field is a required string, role_name, at tag 1.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructGodLampBless")]
    public class C2SStructGodLampBless : IExtensible
    {
        public C2SStructGodLampBless() {}
        
        private string _role_name;
        /// <summary>
        /// Encoded as a length-prefixed UTF-8 string; no default is set, so the field starts null
        /// until assigned.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"role_name", DataFormat = DataFormat.Default)]
        public string role_name
        {
          get { return _role_name; }
          set { _role_name = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
