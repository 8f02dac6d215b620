/*
 * A protobuf contract that holds a list of Avector attach point positions as repeated field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PBInterface
{
    [global::ProtoBuf.ProtoContractAttribute(Name = "AnimPoints")]
    [global::System.Serializable]
    public class AnimPoints : global::ProtoBuf.IExtensible
    {
        public AnimPoints() { }
        

        /// <summary>
        /// A getter-only list, so protobuf-net appends into this instance when reading and the list
        /// is never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Avector> _attachpointpos = new global::System.Collections.Generic.List<Avector>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name = "attachpointpos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Avector> attachpointpos
        {
            get { return _attachpointpos; }
        }
        /// <summary>
        /// Keeps fields that are not in the contract so they are written back on serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
    }
}
