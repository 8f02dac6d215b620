#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using scg = global::System.Collections.Generic;
namespace PBInterface {
  #region Messages
  /// <summary>
  /// Contract for one placed entity, covering script hooks, graphics files, geometry, collision
  /// settings and rendering extras. The Name only labels the message. On the wire each member is
  /// identified by its tag number, so properties can be renamed freely, but renumbering a tag makes
  /// previously saved data read into the wrong member.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"entity")]
  public class entity : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Leaves every field at its initializer. The serializer creates instances through this
    /// constructor and then assigns only the members it finds in the stream.
    /// </summary>
    public entity() {}
    
    private string _entity_id;
    /// <summary>
    /// Tag 1 with a length-delimited string gives the key byte (1 &lt;&lt; 3) | 2 = 0x0A.
    /// IsRequired makes the serializer write the member even when it holds a default value, instead
    /// of omitting it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entity_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string entity_id {
      get { return _entity_id; }
      set { _entity_id = value; }
    }
    private string _script_module;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"script_module", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string script_module {
      get { return _script_module; }
      set { _script_module = value; }
    }
    private string _script_ctor;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"script_ctor", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string script_ctor {
      get { return _script_ctor; }
      set { _script_ctor = value; }
    }
    private string _start_animation;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"start_animation", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string start_animation {
      get { return _start_animation; }
      set { _start_animation = value; }
    }
    private string _tileset;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"tileset", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tileset {
      get { return _tileset; }
      set { _tileset = value; }
    }
    private string _editor_tileset;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"editor_tileset", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string editor_tileset {
      get { return _editor_tileset; }
      set { _editor_tileset = value; }
    }
    private string _animation_file;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"animation_file", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string animation_file {
      get { return _animation_file; }
      set { _animation_file = value; }
    }
    /// <summary>
    /// Nested message written length-delimited under tag 8. The field has no initializer, so it is
    /// null on a new instance until a caller assigns one or a read fills it.
    /// </summary>
    private Wvector _position;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Wvector position {
      get { return _position; }
      set { _position = value; }
    }
    private int _width;
    /// <summary>
    /// TwosComplement writes a varint. A width of 64 takes one byte and 300 takes two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"width", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int width {
      get { return _width; }
      set { _width = value; }
    }
    private int _height;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"height", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int height {
      get { return _height; }
      set { _height = value; }
    }
    private int _shape_type;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"shape_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int shape_type {
      get { return _shape_type; }
      set { _shape_type = value; }
    }
    private int _type;
    /// <summary>
    /// A plain int. Nothing in this class limits its range or ties it to shape_type; any meaning is
    /// given to these numbers by the code that reads them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type {
      get { return _type; }
      set { _type = value; }
    }
    private bool _has_controller;
    /// <summary>
    /// First optional member. With DefaultValue(false), a false value is left off the wire, and an
    /// absent field leaves the backing field at its own default, so false round-trips without
    /// costing any bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"has_controller", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool has_controller {
      get { return _has_controller; }
      set { _has_controller = value; }
    }
    private bool _no_collisions;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"no_collisions", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool no_collisions {
      get { return _no_collisions; }
      set { _no_collisions = value; }
    }
    private bool _has_callback;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"has_callback", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool has_callback {
      get { return _has_callback; }
      set { _has_callback = value; }
    }
    private int _z_order = default(int);
    /// <summary>
    /// Tag 16 is the first that needs a two-byte key, because (16 &lt;&lt; 3) | 0 = 128 no longer
    /// fits in a single varint byte. Tags 1 to 15 keep one-byte keys.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"z_order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int z_order {
      get { return _z_order; }
      set { _z_order = value; }
    }
    private bool _custom_collisions;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"custom_collisions", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool custom_collisions {
      get { return _custom_collisions; }
      set { _custom_collisions = value; }
    }
    private int _offsetx;
    /// <summary>
    /// Being a TwosComplement int, a negative offset is sign-extended to 64 bits before varint
    /// encoding. For example, -1 costs ten bytes, while 5 costs one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"offsetx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int offsetx {
      get { return _offsetx; }
      set { _offsetx = value; }
    }
    private int _offsety;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"offsety", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int offsety {
      get { return _offsety; }
      set { _offsety = value; }
    }
    private int _col_width;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"col_width", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int col_width {
      get { return _col_width; }
      set { _col_width = value; }
    }
    private int _col_height;
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"col_height", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int col_height {
      get { return _col_height; }
      set { _col_height = value; }
    }
    private int _repeat_x;
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"repeat_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int repeat_x {
      get { return _repeat_x; }
      set { _repeat_x = value; }
    }
    private int _repeat_y;
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"repeat_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int repeat_y {
      get { return _repeat_y; }
      set { _repeat_y = value; }
    }
    private int _start_frame;
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"start_frame", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int start_frame {
      get { return _start_frame; }
      set { _start_frame = value; }
    }
    private float _parallax_x;
    /// <summary>
    /// FixedSize stores the float as four raw bytes after a two-byte key, since (25 &lt;&lt; 3) | 5
    /// = 205. A value of exactly 0 matches the DefaultValue and is not written at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"parallax_x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float parallax_x {
      get { return _parallax_x; }
      set { _parallax_x = value; }
    }
    private float _parallax_y;
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"parallax_y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float parallax_y {
      get { return _parallax_y; }
      set { _parallax_y = value; }
    }
    /// <summary>
    /// The initializer "" must stay equal to DefaultValue(""). The serializer skips writing a value
    /// equal to the default and assigns nothing when the field is absent, so the initializer is
    /// what a reader sees. If the two differed, a round trip would silently change the value.
    /// </summary>
    private string _group_id = "";
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"group_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string group_id {
      get { return _group_id; }
      set { _group_id = value; }
    }
    private string _shader_program = "";
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"shader_program", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string shader_program {
      get { return _shader_program; }
      set { _shader_program = value; }
    }
    private float _col_radius;
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"col_radius", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float col_radius {
      get { return _col_radius; }
      set { _col_radius = value; }
    }
    /// <summary>
    /// Getter-only and readonly: the list is never null, and deserialization appends each field-30
    /// record into this instance in stream order. An empty list writes nothing, and reading into an
    /// already populated object adds to the items it already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<multi_shape_info> _custom_shapes_def = new global::System.Collections.Generic.List<multi_shape_info>();
    [global::ProtoBuf.ProtoMember(30, Name=@"custom_shapes_def", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<multi_shape_info> custom_shapes_def {
      get { return _custom_shapes_def; }
    }
    
    private float _scale_x;
    /// <summary>
    /// Default 0 means a scale of exactly 0 is omitted and reads back as 0. An unset scale
    /// therefore arrives as 0, not 1, and readers have to handle that case themselves.
    /// </summary>
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"scale_x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float scale_x {
      get { return _scale_x; }
      set { _scale_x = value; }
    }
    private float _scale_y;
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"scale_y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float scale_y {
      get { return _scale_y; }
      set { _scale_y = value; }
    }
    /// <summary>
    /// Repeated nested messages under tag 33. This follows the same append-on-read rule as
    /// custom_shapes_def, and each element is written as its own length-delimited record.
    /// </summary>
    private readonly global::System.Collections.Generic.List<shaders_parameters> _parameters = new global::System.Collections.Generic.List<shaders_parameters>();
    [global::ProtoBuf.ProtoMember(33, Name=@"parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<shaders_parameters> parameters {
      get { return _parameters; }
    }
  
    /// <summary>
    /// Repeated render_pass messages under tag 34. Element order in the list is the order written
    /// and read back.
    /// </summary>
    private readonly global::System.Collections.Generic.List<render_pass> _extra_pass = new global::System.Collections.Generic.List<render_pass>();
    [global::ProtoBuf.ProtoMember(34, Name=@"extra_pass", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<render_pass> extra_pass {
      get { return _extra_pass; }
    }
    
    private bool _has_mesh;
    /// <summary>
    /// Optional flag, omitted when false. Nothing in this class links it to mesh_obj; the two are
    /// stored and read independently.
    /// </summary>
    [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"has_mesh", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool has_mesh {
      get { return _has_mesh; }
      set { _has_mesh = value; }
    }
    private int _mesh_obj;
    /// <summary>
    /// Optional int, omitted when 0. Zero is therefore indistinguishable from "not set" after a
    /// round trip.
    /// </summary>
    [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"mesh_obj", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mesh_obj {
      get { return _mesh_obj; }
      set { _mesh_obj = value; }
    }
    private int _mat_flag;
    [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"mat_flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mat_flag {
      get { return _mat_flag; }
      set { _mat_flag = value; }
    }
    /// <summary>
    /// Holds wire fields this class does not declare. It stays null until GetExtensionObject is
    /// called with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;  
    /// <summary>
    /// Explicit IExtensible implementation that hands the field by reference to
    /// Extensible.GetExtensionObject. That call can store a newly created extension back into
    /// extensionObject, which the serializer then writes out again alongside the declared members.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Contract for a rectangular trigger area: an id, a position, a size, a callback name, a repeat
  /// flag and an optional parameter string.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"trigger")]
  public class trigger : global::ProtoBuf.IExtensible {
    public trigger() {}
    
    private string _trigger_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"trigger_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string trigger_id {
      get { return _trigger_id; }
      set { _trigger_id = value; }
    }
    private Wvector _position;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Wvector position {
      get { return _position; }
      set { _position = value; }
    }
    private int _width;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"width", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int width {
      get { return _width; }
      set { _width = value; }
    }
    private int _height;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"height", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int height {
      get { return _height; }
      set { _height = value; }
    }
    private string _callback_func;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"callback_func", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string callback_func {
      get { return _callback_func; }
      set { _callback_func = value; }
    }
    private bool _repeat;
    /// <summary>
    /// Required bool: false is still written, as one key byte and one varint byte, unlike the
    /// optional flags, which skip false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"repeat", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool repeat {
      get { return _repeat; }
      set { _repeat = value; }
    }
    private string _params = "";
    /// <summary>
    /// Optional string defaulting to ""; the initializer and DefaultValue must stay equal for the
    /// same reason as entity.group_id.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"params", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string @params {
      get { return _params; }
      set { _params = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Contract for a placed text element: geometry, font settings, optional decoration sprite names,
  /// content, color, script hooks and rendering flags.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"text_object")]
  public class text_object : global::ProtoBuf.IExtensible {
    public text_object() {}
    
    private string _text_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"text_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string text_id {
      get { return _text_id; }
      set { _text_id = value; }
    }
    private Wvector _position;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Wvector position {
      get { return _position; }
      set { _position = value; }
    }
    private int _width;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"width", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int width {
      get { return _width; }
      set { _width = value; }
    }
    private int _height;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"height", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int height {
      get { return _height; }
      set { _height = value; }
    }
    private int _font_size;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"font_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int font_size {
      get { return _font_size; }
      set { _font_size = value; }
    }
    private string _font_name;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"font_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string font_name {
      get { return _font_name; }
      set { _font_name = value; }
    }
    private int _font_align;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"font_align", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int font_align {
      get { return _font_align; }
      set { _font_align = value; }
    }
    private string _sprite_corner = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"sprite_corner", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sprite_corner {
      get { return _sprite_corner; }
      set { _sprite_corner = value; }
    }
    private string _sprite_side = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"sprite_side", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sprite_side {
      get { return _sprite_side; }
      set { _sprite_side = value; }
    }
    private string _sprite_background = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"sprite_background", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sprite_background {
      get { return _sprite_background; }
      set { _sprite_background = value; }
    }
    private string _text_content;
    /// <summary>
    /// Required members need not come before optional ones. Tag 11 follows the optional tags 8 to
    /// 10, and the serializer orders output by tag number regardless.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"text_content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string text_content {
      get { return _text_content; }
      set { _text_content = value; }
    }
    private Wcolor _text_color;
    /// <summary>
    /// Nested color message. It is null on a new instance, like position.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"text_color", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Wcolor text_color {
      get { return _text_color; }
      set { _text_color = value; }
    }
    private string _script_ctor;
    /// <summary>
    /// The tag numbers here apply only to this message. script_ctor is 13 and script_module is 14
    /// here, while entity uses 3 and 2; the numbering of one contract never affects another.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"script_ctor", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string script_ctor {
      get { return _script_ctor; }
      set { _script_ctor = value; }
    }
    private string _script_module;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"script_module", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string script_module {
      get { return _script_module; }
      set { _script_module = value; }
    }
    private bool _has_callback;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"has_callback", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool has_callback {
      get { return _has_callback; }
      set { _has_callback = value; }
    }
    private int _z_order = default(int);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"z_order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int z_order {
      get { return _z_order; }
      set { _z_order = value; }
    }
    /// <summary>
    /// The explicit default(float) initializer is the same 0 the field would get anyway. It matches
    /// the DefaultValue, so 0 is not written.
    /// </summary>
    private float _parallax_x = default(float);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"parallax_x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float parallax_x {
      get { return _parallax_x; }
      set { _parallax_x = value; }
    }
    private float _parallax_y = default(float);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"parallax_y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float parallax_y {
      get { return _parallax_y; }
      set { _parallax_y = value; }
    }
    private bool _no_culling;
    /// <summary>
    /// Optional flags 19 to 22 are each omitted when false. Each costs two bytes when true, one for
    /// the key and one for the varint 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"no_culling", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool no_culling {
      get { return _no_culling; }
      set { _no_culling = value; }
    }
    private bool _no_translation;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"no_translation", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool no_translation {
      get { return _no_translation; }
      set { _no_translation = value; }
    }
    private bool _anti_aliasing;
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"anti_aliasing", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool anti_aliasing {
      get { return _anti_aliasing; }
      set { _anti_aliasing = value; }
    }
    private bool _fixed_size;
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"fixed_size", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool fixed_size {
      get { return _fixed_size; }
      set { _fixed_size = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Contract pairing an int index with an int tile id, plus an optional editor_updated flag.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TileInfo")]
  public class TileInfo : global::ProtoBuf.IExtensible {
    public TileInfo() {}
    
    private int _index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int index {
      get { return _index; }
      set { _index = value; }
    }
    private int _id_tile;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"id_tile", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id_tile {
      get { return _id_tile; }
      set { _id_tile = value; }
    }
    private bool _editor_updated;
    /// <summary>
    /// Omitted when false. A record without this field reads back with the flag false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"editor_updated", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool editor_updated {
      get { return _editor_updated; }
      set { _editor_updated = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Contract grouping a list of TileInfo records with a required float time step.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TilemapFrame")]
  public class TilemapFrame : global::ProtoBuf.IExtensible {
    public TilemapFrame() {}
    
    /// <summary>
    /// Repeated TileInfo under tag 1. It is never null and is appended to on read, and an empty
    /// frame writes only its time_step.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TileInfo> _tile_update = new global::System.Collections.Generic.List<TileInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"tile_update", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TileInfo> tile_update {
      get { return _tile_update; }
    }
    
    private float _time_step;
    /// <summary>
    /// Required FixedSize float: written as five bytes (key 0x15 plus four data bytes), even when
    /// the value is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"time_step", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float time_step {
      get { return _time_step; }
      set { _time_step = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Contract listing string ids under a group id. It holds strings only, with no object references
  /// to the entities themselves.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupEntity")]
  public class GroupEntity : global::ProtoBuf.IExtensible {
    public GroupEntity() {}
    
    private string _group_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"group_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string group_id {
      get { return _group_id; }
      set { _group_id = value; }
    }
    /// <summary>
    /// Repeated strings under tag 2. Duplicates and order are kept exactly as they were added,
    /// since a List does no de-duplication.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _id_array = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(2, Name=@"id_array", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> id_array {
      get { return _id_array; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Contract for a positioned sound: an id, a file name, a position and a required float falloff
  /// area.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SoundSource")]
  public class SoundSource : global::ProtoBuf.IExtensible {
    public SoundSource() {}
    
    private string _sound_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sound_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sound_id {
      get { return _sound_id; }
      set { _sound_id = value; }
    }
    private string _snd_file_name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"snd_file_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string snd_file_name {
      get { return _snd_file_name; }
      set { _snd_file_name = value; }
    }
    private Wvector _position;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Wvector position {
      get { return _position; }
      set { _position = value; }
    }
    private float _falloffarea;
    /// <summary>
    /// Required FixedSize float, always four data bytes, and written even when 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"falloffarea", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float falloffarea {
      get { return _falloffarea; }
      set { _falloffarea = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Contract for a light: an id, a color, a position and a radius are required, and eight optional
  /// tuning values default to 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LightSource")]
  public class LightSource : global::ProtoBuf.IExtensible {
    public LightSource() {}
    
    private string _light_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"light_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string light_id {
      get { return _light_id; }
      set { _light_id = value; }
    }
    
    private Wcolor _light_color;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"light_color", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Wcolor light_color {
      get { return _light_color; }
      set { _light_color = value; }
    }
    private Wvector _position;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Wvector position {
      get { return _position; }
      set { _position = value; }
    }
    private float _radius;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"radius", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float radius {
      get { return _radius; }
      set { _radius = value; }
    }
    private int _l_type = default(int);
    /// <summary>
    /// Optional int defaulting to 0. A light of type 0 writes no bytes for this field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"l_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int l_type {
      get { return _l_type; }
      set { _l_type = value; }
    }
    private float _rotation_angle = default(float);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rotation_angle", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float rotation_angle {
      get { return _rotation_angle; }
      set { _rotation_angle = value; }
    }
    private float _open_angle = default(float);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"open_angle", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float open_angle {
      get { return _open_angle; }
      set { _open_angle = value; }
    }
    private float _constant = default(float);
    /// <summary>
    /// constant, linear, quadratic and power_factor are independent optional floats that all
    /// default to 0. A light whose values are all zero writes none of the four fields and reads
    /// back all zeros.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"constant", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float constant {
      get { return _constant; }
      set { _constant = value; }
    }
    private float _linear = default(float);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"linear", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float linear {
      get { return _linear; }
      set { _linear = value; }
    }
    private float _quadratic = default(float);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"quadratic", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float quadratic {
      get { return _quadratic; }
      set { _quadratic = value; }
    }
    private float _power_factor = default(float);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"power_factor", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float power_factor {
      get { return _power_factor; }
      set { _power_factor = value; }
    }
    /// <summary>
    /// Storage for undeclared fields, used in the same way as in entity. It is null until an
    /// extension is requested with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  #endregion
  
}

#pragma warning restore 1591, 0612, 3021
#endregion
