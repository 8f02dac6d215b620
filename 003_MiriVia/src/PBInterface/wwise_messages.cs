#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace PBInterface
{

    /// <summary>
    /// Rectangle message built from a Wvector position and integer width and height;
    /// pack_texture_info nests it as its texture_rectangle. Only the ProtoMember numbers appear in
    /// the binary encoding, so renaming a property leaves stored data readable, but renumbering a
    /// member does not.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Wrectangle")]
    public class Wrectangle : global::ProtoBuf.IExtensible
    {
        private PBInterface.Wvector _position;
        /// <summary>
        /// Required member: protobuf-net writes it on every serialization instead of skipping it as
        /// a default. The nested Wvector goes out as a length-delimited sub-message under tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PBInterface.Wvector position
        {
            get { return _position; }
            set { _position = value; }
        }
        private int _width;
        /// <summary>
        /// TwosComplement stores the int as a plain varint. A width of 100 takes one byte and 200
        /// takes two, but any negative value is sign-extended to ten bytes because no ZigZag step
        /// is applied.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"width", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int width
        {
            get { return _width; }
            set { _width = value; }
        }
        private int _height;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"height", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int height
        {
            get { return _height; }
            set { _height = value; }
        }
        /// <summary>
        /// Holds fields read from the wire that this class does not declare, so extra members from
        /// a sender are kept and written back out when this object is re-serialized.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible member that protobuf-net calls. With createIfMissing false it can
        /// return null when no unknown fields were seen; otherwise the helper allocates the store
        /// into extensionObject on first use.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Pairs a texture identifier with the rectangle it occupies; pack_info carries a list of
    /// these.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"pack_texture_info")]
    public class pack_texture_info : global::ProtoBuf.IExtensible
    {
        private string _texture_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"texture_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string texture_id
        {
            get { return _texture_id; }
            set { _texture_id = value; }
        }
        private PBInterface.Wrectangle _texture_rectangle;
        /// <summary>
        /// Required nested message whose own position, width and height are required inside it as
        /// well.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"texture_rectangle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PBInterface.Wrectangle texture_rectangle
        {
            get { return _texture_rectangle; }
            set { _texture_rectangle = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Groups the texture entries of one pack under a single identifier.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"pack_info")]
    public class pack_info : global::ProtoBuf.IExtensible
    {
        private string _texture_pack_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"texture_pack_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string texture_pack_id
        {
            get { return _texture_pack_id; }
            set { _texture_pack_id = value; }
        }
        /// <summary>
        /// The list is created up front and exposed without a setter, so protobuf-net fills it by
        /// calling Add. Deserializing into an object that already has entries appends to them
        /// rather than replacing them. Because the list is never null, an empty pack writes no
        /// field 2 and reads back as an empty list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBInterface.pack_texture_info> _texture_pack_list = new global::System.Collections.Generic.List<PBInterface.pack_texture_info>();
        /// <summary>
        /// Repeated field without IsPacked: each pack_texture_info is written as its own tag-2
        /// length-delimited record in list order, and it is read back in that order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"texture_pack_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBInterface.pack_texture_info> texture_pack_list
            => _texture_pack_list;

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Integer size and type of a shape plus a Wvector offset; all four members are required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"multi_shape_info")]
    public class multi_shape_info : global::ProtoBuf.IExtensible
    {
        private int _width;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"width", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int width
        {
            get { return _width; }
            set { _width = value; }
        }
        private int _height;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"height", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int height
        {
            get { return _height; }
            set { _height = value; }
        }
        private int _type;
        /// <summary>
        /// The type is an unrestricted int. Nothing here checks it against a set of known values,
        /// so any number round-trips unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private PBInterface.Wvector _offset;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"offset", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PBInterface.Wvector offset
        {
            get { return _offset; }
            set { _offset = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A float value with up to three further optional components and a num_component count. The
    /// class does not tie num_component to which of v2, v3 and v4 were set, so a reader has to
    /// decide how many values to use.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"shader_float")]
    public class shader_float : global::ProtoBuf.IExtensible
    {
        private float _v1;
        /// <summary>
        /// FixedSize writes the float as four raw bytes after a one-byte tag, so every v1 costs
        /// five bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"v1", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float v1
        {
            get { return _v1; }
            set { _v1 = value; }
        }
        private int _num_component;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"num_component", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num_component
        {
            get { return _num_component; }
            set { _num_component = value; }
        }
        /// <summary>
        /// Optional float whose initializer and DefaultValue are both 0. protobuf-net omits it when
        /// it equals 0, and a missing field leaves the initializer in place, so a deliberate 0 and
        /// an unset value read back the same. Keeping the initializer and DefaultValue equal is
        /// what makes the round trip exact: if they differed, writing the default would skip it and
        /// reading would restore the other value.
        /// </summary>
        private float _v2 = default(float);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"v2", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float v2
        {
            get { return _v2; }
            set { _v2 = value; }
        }
        /// <summary>
        /// Same default rule as v2. For example, v3 = 0.5f is written as a tag plus four bytes,
        /// while v3 = 0 produces no bytes at all.
        /// </summary>
        private float _v3 = default(float);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"v3", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float v3
        {
            get { return _v3; }
            set { _v3 = value; }
        }
        /// <summary>
        /// Fourth component under the same omit-when-zero rule. A message with only v1 and
        /// num_component set serializes no v2, v3 or v4 fields.
        /// </summary>
        private float _v4 = default(float);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"v4", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float v4
        {
            get { return _v4; }
            set { _v4 = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Describes a texture to bind: its identifier, an integer bind slot and two optional flags.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"shader_texture")]
    public class shader_texture : global::ProtoBuf.IExtensible
    {
        private string _texture_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"texture_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string texture_id
        {
            get { return _texture_id; }
            set { _texture_id = value; }
        }
        private int _bind_slot;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"bind_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bind_slot
        {
            get { return _bind_slot; }
            set { _bind_slot = value; }
        }
        private bool _set_offset = default(bool);
        /// <summary>
        /// Optional bool defaulting to false. Only true is written, as a one-byte varint after the
        /// tag, and an absent field reads back as false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"set_offset", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool set_offset
        {
            get { return _set_offset; }
            set { _set_offset = value; }
        }
        private bool _set_size = default(bool);
        /// <summary>
        /// Same false-default rule as set_offset; the two flags are independent, and both may be
        /// set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"set_size", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool set_size
        {
            get { return _set_size; }
            set { _set_size = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Light reference by identifier with a required normalized flag.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"shader_light")]
    public class shader_light : global::ProtoBuf.IExtensible
    {
        private string _light_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"light_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string light_id
        {
            get { return _light_id; }
            set { _light_id = value; }
        }
        private bool _normalized;
        /// <summary>
        /// Required bool, so false is still written to the wire, unlike the optional bools in
        /// shader_texture.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"normalized", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool normalized
        {
            get { return _normalized; }
            set { _normalized = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Names a constant and carries an optional extra parameter string.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"shader_const")]
    public class shader_const : global::ProtoBuf.IExtensible
    {
        private string _const_name;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"const_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string const_name
        {
            get { return _const_name; }
            set { _const_name = value; }
        }
        /// <summary>
        /// Starts as an empty string that matches its DefaultValue, so it is skipped on write and
        /// stays non-null when the field is absent on read.
        /// </summary>
        private string _extra_param = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"extra_param", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string extra_param
        {
            get { return _extra_param; }
            set { _extra_param = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// An identified array of floats with an optional raw byte payload and an update flag.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"shader_array")]
    public class shader_array : global::ProtoBuf.IExtensible
    {
        private string _array_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"array_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string array_id
        {
            get { return _array_id; }
            set { _array_id = value; }
        }
        /// <summary>
        /// Read-only list filled by Add during deserialization, so reading into an existing
        /// instance appends floats to those already present.
        /// </summary>
        private readonly global::System.Collections.Generic.List<float> _array_content = new global::System.Collections.Generic.List<float>();
        /// <summary>
        /// Not packed: each float goes out as its own one-byte tag plus four bytes, so an array of
        /// 3 floats costs 15 bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"array_content", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public global::System.Collections.Generic.List<float> array_content
            => _array_content;

        /// <summary>
        /// Optional byte array defaulting to null. A null value is left off the wire and a missing
        /// field leaves it null on read; a non-null array is written as a length prefix followed by
        /// its bytes.
        /// </summary>
        private byte[] _array_ref = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"array_ref", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] array_ref
        {
            get { return _array_ref; }
            set { _array_ref = value; }
        }
        private bool _update_buffer = default(bool);
        /// <summary>
        /// Optional flag with the same false-default rule as the other optional bools: only true
        /// reaches the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"update_buffer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool update_buffer
        {
            get { return _update_buffer; }
            set { _update_buffer = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// One named shader parameter: a required name and integer type, plus five optional nested
    /// payloads.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"shaders_parameters")]
    public class shaders_parameters : global::ProtoBuf.IExtensible
    {
        private string _param_name;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"param_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string param_name
        {
            get { return _param_name; }
            set { _param_name = value; }
        }
        private int _param_type;
        /// <summary>
        /// param_type is a bare int. This class does not check it against which of the nested
        /// members below are set, so any combination, including none or several, serializes as
        /// given.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"param_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int param_type
        {
            get { return _param_type; }
            set { _param_type = value; }
        }
        /// <summary>
        /// Each nested payload defaults to null and is written only when non-null, as a
        /// length-delimited sub-message under its own tag from 3 to 7. A received message that
        /// carries several of them fills each one independently.
        /// </summary>
        private PBInterface.shader_float _uniform_float = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"uniform_float", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBInterface.shader_float uniform_float
        {
            get { return _uniform_float; }
            set { _uniform_float = value; }
        }
        private PBInterface.shader_texture _uniform_texture = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"uniform_texture", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBInterface.shader_texture uniform_texture
        {
            get { return _uniform_texture; }
            set { _uniform_texture = value; }
        }
        private PBInterface.shader_light _uniform_light = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"uniform_light", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBInterface.shader_light uniform_light
        {
            get { return _uniform_light; }
            set { _uniform_light = value; }
        }
        private PBInterface.shader_const _uniform_const = null;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"uniform_const", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBInterface.shader_const uniform_const
        {
            get { return _uniform_const; }
            set { _uniform_const = value; }
        }
        private PBInterface.shader_array _attribute_array = null;
        /// <summary>
        /// Deserializing into an instance whose attribute_array is already set merges into that
        /// object, which appends to its array_content list instead of replacing it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"attribute_array", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBInterface.shader_array attribute_array
        {
            get { return _attribute_array; }
            set { _attribute_array = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Identifies a render pass by a string id and an integer z-index; both are required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"render_pass")]
    public class render_pass : global::ProtoBuf.IExtensible
    {
        private string _pass_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"pass_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string pass_id
        {
            get { return _pass_id; }
            set { _pass_id = value; }
        }
        private int _pass_zindex;
        /// <summary>
        /// The z-index uses TwosComplement, so a negative value such as -1 is written as ten varint
        /// bytes, while 0 through 127 take one byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"pass_zindex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pass_zindex
        {
            get { return _pass_zindex; }
            set { _pass_zindex = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Four integer colour channels, each required and stored as a plain varint.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Wcolor")]
    public class Wcolor : global::ProtoBuf.IExtensible
    {
        private int _r;
        /// <summary>
        /// A channel value of 255 needs two varint bytes plus a one-byte tag, while values 0
        /// through 127 need one. No range is enforced here, so values outside 0 to 255 round-trip
        /// unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"r", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int r
        {
            get { return _r; }
            set { _r = value; }
        }
        private int _g;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"g", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int g
        {
            get { return _g; }
            set { _g = value; }
        }
        private int _b;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"b", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int b
        {
            get { return _b; }
            set { _b = value; }
        }
        private int _a;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"a", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int a
        {
            get { return _a; }
            set { _a = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Settings of one particle emitter: ten required members covering rate, colour, particle size,
    /// counts, lifetime, position, direction and speed, plus an optional frame.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"particle_emitter")]
    public class particle_emitter : global::ProtoBuf.IExtensible
    {
        private int _rate;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rate
        {
            get { return _rate; }
            set { _rate = value; }
        }
        /// <summary>
        /// Required nested colour message; the Wcolor channels inside it are required as well.
        /// </summary>
        private PBInterface.Wcolor _color;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"color", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PBInterface.Wcolor color
        {
            get { return _color; }
            set { _color = value; }
        }
        private int _width_particle;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"width_particle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int width_particle
        {
            get { return _width_particle; }
            set { _width_particle = value; }
        }
        private int _height_particle;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"height_particle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int height_particle
        {
            get { return _height_particle; }
            set { _height_particle = value; }
        }
        private int _max_particle;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"max_particle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int max_particle
        {
            get { return _max_particle; }
            set { _max_particle = value; }
        }
        private float _life_time;
        /// <summary>
        /// life_time and speed are floats written as fixed four-byte values; the class applies no
        /// unit or range checks to them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"life_time", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float life_time
        {
            get { return _life_time; }
            set { _life_time = value; }
        }
        private int _total_particle;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"total_particle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int total_particle
        {
            get { return _total_particle; }
            set { _total_particle = value; }
        }
        private PBInterface.Wvector _position;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PBInterface.Wvector position
        {
            get { return _position; }
            set { _position = value; }
        }
        private PBInterface.Wvector _direction;
        /// <summary>
        /// position and direction are separate Wvector messages under tags 8 and 9. Pointing both
        /// at one Wvector instance simply serializes its value twice, and reading it back yields
        /// two separate objects.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"direction", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PBInterface.Wvector direction
        {
            get { return _direction; }
            set { _direction = value; }
        }
        private float _speed;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"speed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float speed
        {
            get { return _speed; }
            set { _speed = value; }
        }
        /// <summary>
        /// Optional int defaulting to 0. Frame 0 is not written and an absent field reads back as
        /// 0, whereas any non-zero frame is written as a varint.
        /// </summary>
        private int _frame = default(int);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"frame", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int frame
        {
            get { return _frame; }
            set { _frame = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Top-level particle set: an identifier, an ordered list of emitters, and optional physics and
    /// script settings.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"particles_data")]
    public class particles_data : global::ProtoBuf.IExtensible
    {
        private string _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Emitters keep their list order on the wire, each as its own tag-2 record; deserializing
        /// into an existing instance appends to this list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBInterface.particle_emitter> _emitters = new global::System.Collections.Generic.List<PBInterface.particle_emitter>();
        [global::ProtoBuf.ProtoMember(2, Name = @"emitters", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBInterface.particle_emitter> emitters
            => _emitters;

        /// <summary>
        /// Optional false-default flag; only true is written.
        /// </summary>
        private bool _use_physics = false;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"use_physics", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(false)]
        public bool use_physics
        {
            get { return _use_physics; }
            set { _use_physics = value; }
        }
        /// <summary>
        /// script_module and script_ctor both start as empty strings that match their DefaultValue.
        /// An instance built in code, or read without these fields, therefore holds empty strings
        /// rather than null, and empty values are not written.
        /// </summary>
        private string _script_module = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"script_module", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string script_module
        {
            get { return _script_module; }
            set { _script_module = value; }
        }
        private string _script_ctor = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"script_ctor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string script_ctor
        {
            get { return _script_ctor; }
            set { _script_ctor = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
