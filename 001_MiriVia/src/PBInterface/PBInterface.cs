/*
 * Protocol Buffers message classes for protobuf-net that carry animation data. AnimationList holds
 * an id and a list of AnimationDefs. Each AnimationDef stores the name, frame numbers, per-frame
 * timesteps, the loop flag, tile size and offsets. Its attach points are a list of names plus one
 * AnimPoints per frame, whose Avector entries match those names by position. Each class implements
 * IExtensible, so fields outside these contracts are kept in an extension object when a message is
 * read.
 */
namespace PBInterface
{
	using System;

	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
    
	/// <summary>
	/// A point in whole pixels. isnull marks a frame with no real point, and in that case X and Y
	/// stay 0.
	/// </summary>
	[SerializableAttribute()]
    [ProtoBuf.ProtoContractAttribute(Name = @"Avector")]
    public class Avector : ProtoBuf.IExtensible
    { 
		
        private int _X;
        /// <summary>
        /// Required members are always written, even when the value is 0 or false. TwosComplement
        /// writes a plain varint, so a negative value takes ten bytes.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"X", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int X
        {
            get { return _X; }
            set { _X = value; }
        }
        private int _Y;
        [ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"Y", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Y
        {
            get { return _Y; }
            set { _Y = value; }
        }
        private bool _isnull;
        [ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = @"isnull", DataFormat = ProtoBuf.DataFormat.Default)]
        public bool isnull
        {
            get { return _isnull; }
            set { _isnull = value; }
        }

        /// <summary>
        /// Holds unknown fields and is created lazily by Extensible.GetExtensionObject when
        /// createIfMissing is true.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;


        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }




	}
	
	[SerializableAttribute()]
    [ProtoBuf.ProtoContractAttribute(Name = @"AnimPoints")]
    public class AnimPoints : ProtoBuf.IExtensible
    { 
	
        /// <summary>
        /// A getter-only list, so protobuf-net adds deserialized items to this same instance. It
        /// holds one entry per attachpoint_id of the owning AnimationDef, in the same order.
        /// </summary>
        private readonly List<Avector> _attachpointpos = new List<Avector>();
        [ProtoBuf.ProtoMemberAttribute(1, Name = @"attachpointpos", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<Avector> attachpointpos
        {
            get { return _attachpointpos; }
        }

        private ProtoBuf.IExtension extensionObject;


        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }





	}
	
	[SerializableAttribute()]
    [ProtoBuf.ProtoContractAttribute(Name = @"AnimationList")]
    public class AnimationList : ProtoBuf.IExtensible
    { 
	
        private string _id;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"id", DataFormat = ProtoBuf.DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Like the other list members, this is created with the object and never replaced, so it
        /// is empty instead of null when the message has no entries.
        /// </summary>
        private readonly List<AnimationDef> _anim_array = new List<AnimationDef>();
        [ProtoBuf.ProtoMemberAttribute(2, Name = @"anim_array", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<AnimationDef> anim_array
        {
            get { return _anim_array; }
        }

        private ProtoBuf.IExtension extensionObject;


        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }




	}
	
	[SerializableAttribute()]
    [ProtoBuf.ProtoContractAttribute(Name = @"AnimationDef")]
    public class AnimationDef : ProtoBuf.IExtensible
    { 
		
        private string _name;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"name", DataFormat = ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private readonly List<int> _frames = new List<int>();
        /// <summary>
        /// Frame numbers in playback order. GetPackedAnimations fills them as frameOffset,
        /// frameOffset + 1, and so on.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(2, Name = @"frames", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public List<int> frames
        {
            get { return _frames; }
        }

        private readonly List<float> _timesteps = new List<float>();
        /// <summary>
        /// FixedSize writes each float as 4 bytes. Each entry is the delay of the frame at the same
        /// index in frames.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(3, Name = @"timesteps", DataFormat = ProtoBuf.DataFormat.FixedSize)]
        public List<float> timesteps
        {
            get { return _timesteps; }
        }

        private bool _loop;
        [ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name = @"loop", DataFormat = ProtoBuf.DataFormat.Default)]
        public bool loop
        {
            get { return _loop; }
            set { _loop = value; }
        }

        /// <summary>
        /// Entry k names the point stored at position k of every AnimPoints in attachpoint_values.
        /// </summary>
        private readonly List<string> _attachpoint_id = new List<string>();
        [ProtoBuf.ProtoMemberAttribute(5, Name = @"attachpoint_id", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<string> attachpoint_id
        {
            get { return _attachpoint_id; }
        }

        /// <summary>
        /// One AnimPoints per frame, indexed like frames.
        /// </summary>
        private readonly List<AnimPoints> _attachpoint_values = new List<AnimPoints>();
        [ProtoBuf.ProtoMemberAttribute(6, Name = @"attachpoint_values", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<AnimPoints> attachpoint_values
        {
            get { return _attachpoint_values; }
        }
    
        /// <summary>
        /// An optional field with default 0. protobuf-net skips writing it when it equals the
        /// DefaultValue, so 0 is not sent and reads back as 0.
        /// </summary>
        private int _width = default(int);
        [ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = @"width", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int width
        {
            get { return _width; }
            set { _width = value; }
        }
        private int _height = default(int);
        [ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name = @"height", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int height
        {
            get { return _height; }
            set { _height = value; }
        }
        private int _offsetx = default(int);
        [ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name = @"offsetx", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int offsetx
        {
            get { return _offsetx; }
            set { _offsetx = value; }
        }
        private int _offsety = default(int);
        [ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name = @"offsety", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int offsety
        {
            get { return _offsety; }
            set { _offsety = value; }
        }
        /// <summary>
        /// GetPackedAnimations sets width, height, offsetx and offsety, but leaves these two at 0.
        /// </summary>
        private int _sprite_offsetx = default(int);
        [ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name = @"sprite_offsetx", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int sprite_offsetx
        {
            get { return _sprite_offsetx; }
            set { _sprite_offsetx = value; }
        }
        private int _sprite_offsety = default(int);
        [ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name = @"sprite_offsety", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int sprite_offsety
        {
            get { return _sprite_offsety; }
            set { _sprite_offsety = value; }
        }

        private ProtoBuf.IExtension extensionObject;


        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }




	}
	
}
