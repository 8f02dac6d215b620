/*
 * Defines an animation message for protobuf-net. It has a required name and loop flag, lists of
 * frame ints, float time steps, attach-point ids and AnimPoints values, and optional size and
 * offset integers. Each property is bound to a fixed protobuf field number, and that number, not
 * the name, identifies it in the encoded bytes. Changing a number would stop existing data from
 * loading into that property. Fields read from a stream that match no property are kept through
 * the IExtensible extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace PBInterface
{
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContractAttribute(Name = @"AnimationDef")]
    public class AnimationDef : global::ProtoBuf.IExtensible
    {
        private string _name;

        /// <summary>
        /// IsRequired makes protobuf-net write the name even when it holds the default value.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// The list has no setter and exists from construction. Deserialization and callers add to
        /// it in place rather than assigning a new list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _frames = new global::System.Collections.Generic.List<int>();

        /// <summary>
        /// ZigZag encoding keeps small negative frame values short, where a plain varint would
        /// spend ten bytes on any negative int.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"frames", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public global::System.Collections.Generic.List<int> frames
        {
            get { return _frames; }
        }

        private readonly global::System.Collections.Generic.List<float> _timesteps = new global::System.Collections.Generic.List<float>();

        /// <summary>
        /// FixedSize writes each float as four raw bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, Name = @"timesteps", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public global::System.Collections.Generic.List<float> timesteps
        {
            get { return _timesteps; }
        }

        private bool _loop;
        
        /// <summary>
        /// Required, so a false loop flag is still written out.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name = @"loop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool loop
        {
            get { return _loop; }
            set { _loop = value; }
        }

        private readonly global::System.Collections.Generic.List<string> _attachpoint_id = new global::System.Collections.Generic.List<string>();
        
        [global::ProtoBuf.ProtoMemberAttribute(5, Name = @"attachpoint_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> attachpoint_id
        {
            get { return _attachpoint_id; }
        }

        /// <summary>
        /// Each AnimPoints item is encoded as a nested message under field 6.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AnimPoints> _attachpoint_values = new global::System.Collections.Generic.List<AnimPoints>();
        
        [global::ProtoBuf.ProtoMemberAttribute(6, Name = @"attachpoint_values", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AnimPoints> attachpoint_values
        {
            get { return _attachpoint_values; }
        }

        private int _width;
        /// <summary>
        /// DefaultValue of 0 with IsRequired false lets protobuf-net skip the field when it is 0. A
        /// missing field reads back as 0, so zero and absent cannot be told apart.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = @"width", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int width
        {
            get { return _width; }
            set { _width = value; }
        }
        private int _height;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name = @"height", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int height
        {
            get { return _height; }
            set { _height = value; }
        }
        private int _offsetx;
        /// <summary>
        /// The attributes are listed in a different order here than on the neighbouring properties,
        /// which has no effect on encoding.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name = @"offsetx", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int offsetx
        {
            get { return _offsetx; }
            set { _offsetx = value; }
        }
        private int _offsety;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name = @"offsety", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int offsety
        {
            get { return _offsety; }
            set { _offsety = value; }
        }
        private int _sprite_offsetx;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name = @"sprite_offsetx", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int sprite_offsetx
        {
            get { return _sprite_offsetx; }
            set { _sprite_offsetx = value; }
        }
        private int _sprite_offsety;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name = @"sprite_offsety", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int sprite_offsety
        {
            get { return _sprite_offsety; }
            set { _sprite_offsety = value; }
        }
        /// <summary>
        /// Storage for unmapped fields. GetExtensionObject creates it only when createIfMissing is
        /// true, so it stays null for messages without unknown fields.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


    }



}
