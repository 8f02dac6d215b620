/*
 * A protobuf contract that names a list of AnimationDef entries, with id as required field 1 and
 * anim_array as repeated field 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PBInterface
{
    [global::ProtoBuf.ProtoContractAttribute(Name = "AnimationList")]
    [global::System.Serializable]
    public class AnimationList : global::ProtoBuf.IExtensible
    {
        public AnimationList() { }

        private string _id;
        /// <summary>
        /// IsRequired makes protobuf-net write id on every serialization, even when it holds its
        /// default value.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = "id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Read-only, so deserialization adds entries into this list instead of replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AnimationDef> _anim_array = new global::System.Collections.Generic.List<AnimationDef>();
        [global::ProtoBuf.ProtoMemberAttribute(2, Name = "anim_array", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AnimationDef> anim_array
        {
            get { return _anim_array; }
        }
        /// <summary>
        /// Holds unknown fields met while reading so they survive being written again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
