/*
 * Defines the protobuf-net message contracts for tilemap and level data: timed frames of tile
 * updates, integer vectors, rectangles and colours, texture-pack records, and the entity, trigger
 * and text-object descriptions built on them. The classes nest by reference. Wrectangle holds a
 * Wvector, pack_texture_info holds a Wrectangle, and pack_info and TilemapFrame hold lists of
 * pack_texture_info and TileInfo. The entity, trigger and text_object types each carry a Wvector
 * position, and text_object also carries a Wcolor. protobuf-net reads the ProtoMember attributes
 * and writes each property under its tag number, so the tags define the wire layout, not the
 * declaration order. Each class keeps an extension object so that fields these contracts do not
 * know survive a read-and-write round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace PBpacker
{
    /// <summary>
    /// One frame of tile changes: a repeated list of TileInfo entries under tag 1 plus a required
    /// time step under tag 2.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"TilemapFrame")]
    public class TilemapFrame : IExtensible
    {
        /// <summary>
        /// Readonly and exposed through a get-only property, so the list is never null.
        /// protobuf-net appends decoded entries to this existing instance rather than replacing it.
        /// Each element goes on the wire as its own tag-1 sub-message, and an empty list writes
        /// nothing.
        /// </summary>
        private readonly List<TileInfo> _tile_update = new List<TileInfo>();
        private float _time_step;
        private IExtension extensionObject;

        [ProtoMember(1, Name = @"tile_update", DataFormat = DataFormat.Default)]
        public List<TileInfo> tile_update
        {
            get { return _tile_update; }
        }

        /// <summary>
        /// FixedSize stores the float as four fixed bytes. IsRequired makes the serializer write it
        /// even when it is 0, so a reader always finds tag 2.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"time_step", DataFormat = DataFormat.FixedSize)]
        public float time_step
        {
            get { return _time_step; }
            set { _time_step = value; }
        }

        #region IExtensible Members

        /// <summary>
        /// Explicit interface implementation that protobuf-net calls while reading and writing.
        /// Extensible.GetExtensionObject allocates the store in extensionObject only when
        /// createIfMissing is true. Unrecognised tags are kept there during a read and written back
        /// out on the next write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Integer 2D point used as the position of rectangles, entities, triggers and text objects;
    /// both coordinates are required.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"Wvector")]
    public class Wvector : IExtensible
    {
        private int _X;
        private int _Y;
        private IExtension extensionObject;

        /// <summary>
        /// ZigZag maps signed values to small unsigned varints, so negative coordinates stay short.
        /// For example, X = -3 becomes (−3 &lt;&lt; 1) ^ (−3 &gt;&gt; 31) = 5 and fits in one byte.
        /// A plain varint would sign-extend -3 to ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"X", DataFormat = DataFormat.ZigZag)]
        public int X
        {
            get { return _X; }
            set { _X = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"Y", DataFormat = DataFormat.ZigZag)]
        public int Y
        {
            get { return _Y; }
            set { _Y = value; }
        }

        #region IExtensible Members

        /// <summary>
        /// Same extension-store hook as the other contracts; it keeps unknown Wvector tags across a
        /// round trip.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Axis-aligned rectangle made of a Wvector origin and a width and height, all required.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"Wrectangle")]
    public class Wrectangle : IExtensible
    {
        private int _height;
        private Wvector _position;
        private int _width;
        private IExtension extensionObject;

        /// <summary>
        /// Written as an embedded, length-delimited Wvector message, which carries its own tags 1
        /// and 2 inside this field's bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"position", DataFormat = DataFormat.Default)]
        public Wvector position
        {
            get { return _position; }
            set { _position = value; }
        }

        /// <summary>
        /// ZigZag plus IsRequired means a zero width is still written, as a single zero byte,
        /// instead of being omitted.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"width", DataFormat = DataFormat.ZigZag)]
        public int width
        {
            get { return _width; }
            set { _width = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"height", DataFormat = DataFormat.ZigZag)]
        public int height
        {
            get { return _height; }
            set { _height = value; }
        }

        #region IExtensible Members

        /// <summary>
        /// Extension-store hook; it preserves Wrectangle tags this contract does not declare.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Pairs a texture identifier string with the Wrectangle that locates it, both required;
    /// pack_info holds a list of these.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"pack_texture_info")]
    public class pack_texture_info : IExtensible
    {
        private string _texture_id;
        private Wrectangle _texture_rectangle;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"texture_id", DataFormat = DataFormat.Default)]
        public string texture_id
        {
            get { return _texture_id; }
            set { _texture_id = value; }
        }

        /// <summary>
        /// Nested Wrectangle message, so its Wvector position ends up two levels deep in the
        /// encoded bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"texture_rectangle", DataFormat = DataFormat.Default)]
        public Wrectangle texture_rectangle
        {
            get { return _texture_rectangle; }
            set { _texture_rectangle = value; }
        }

        #region IExtensible Members

        /// <summary>
        /// Extension-store hook; unknown pack_texture_info tags are carried through unchanged.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// A texture pack: a required pack identifier under tag 1 and a repeated list of
    /// pack_texture_info entries under tag 2.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"pack_info")]
    public class pack_info : IExtensible
    {
        /// <summary>
        /// Same pattern as TilemapFrame's list. It is readonly and never null, deserialisation
        /// appends into it, and it is optional on the wire, so a pack with no entries writes only
        /// tag 1.
        /// </summary>
        private readonly List<pack_texture_info> _texture_pack_list = new List<pack_texture_info>();
        private string _texture_pack_id;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"texture_pack_id", DataFormat = DataFormat.Default)]
        public string texture_pack_id
        {
            get { return _texture_pack_id; }
            set { _texture_pack_id = value; }
        }

        [ProtoMember(2, Name = @"texture_pack_list", DataFormat = DataFormat.Default)]
        public List<pack_texture_info> texture_pack_list
        {
            get { return _texture_pack_list; }
        }

        #region IExtensible Members

        /// <summary>
        /// Extension-store hook; it preserves unknown pack_info tags.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Colour with four required channels stored as ZigZag ints; the code enforces no range on
    /// them.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"Wcolor")]
    public class Wcolor : IExtensible
    {
        private int _a;
        private int _b;
        private int _g;
        private int _r;
        private IExtension extensionObject;

        /// <summary>
        /// For a channel value of 255, ZigZag gives 510, which needs a two-byte varint. Values from
        /// 0 to 63 fit in one byte.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"r", DataFormat = DataFormat.ZigZag)]
        public int r
        {
            get { return _r; }
            set { _r = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"g", DataFormat = DataFormat.ZigZag)]
        public int g
        {
            get { return _g; }
            set { _g = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"b", DataFormat = DataFormat.ZigZag)]
        public int b
        {
            get { return _b; }
            set { _b = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"a", DataFormat = DataFormat.ZigZag)]
        public int a
        {
            get { return _a; }
            set { _a = value; }
        }

        #region IExtensible Members

        /// <summary>
        /// Extension-store hook; unknown Wcolor tags survive a round trip.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Full description of a level entity. Tags 1 to 12 are required identifiers, script
    /// references, a Wvector position, a size, a shape and a type. Tags 13 to 26 are optional
    /// flags, offsets, collision sizes, repeats, a start frame and parallax factors, each carrying
    /// a DefaultValue.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"entity")]
    public class entity : IExtensible
    {
        private string _animation_file;
        private string _editor_tileset;
        private string _entity_id;
        private int _height;
        private bool _has_callback;
        private bool _has_controller;
        private int _col_height;
        private int _col_width;
        private bool _custom_collisions;
        private float _parallax_x;
        private float _parallax_y;
        private Wvector _position;
        private int _repeat_x;
        private int _repeat_y;
        private int _offsetx;
        private int _offsety;
        private string _script_ctor;
        
        private string _script_module;
        private int _shape_type;
        private int _start_frame;
        private string _start_animation;
        private string _tileset;
        private int _type;
        private int _width;
        private bool _no_collisions;
        private int _z_order;
        private IExtension extensionObject;

        /// <summary>
        /// Required strings are written on every serialisation; in the bytes they sit in tag order
        /// 1 to 7, regardless of where the backing fields are declared.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"entity_id", DataFormat = DataFormat.Default)]
        public string entity_id
        {
            get { return _entity_id; }
            set { _entity_id = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"script_module", DataFormat = DataFormat.Default)]
        public string script_module
        {
            get { return _script_module; }
            set { _script_module = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"script_ctor", DataFormat = DataFormat.Default)]
        public string script_ctor
        {
            get { return _script_ctor; }
            set { _script_ctor = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"start_animation", DataFormat = DataFormat.Default)]
        public string start_animation
        {
            get { return _start_animation; }
            set { _start_animation = value; }
        }

        [ProtoMember(5, IsRequired = true, Name = @"tileset", DataFormat = DataFormat.Default)]
        public string tileset
        {
            get { return _tileset; }
            set { _tileset = value; }
        }

        [ProtoMember(6, IsRequired = true, Name = @"editor_tileset", DataFormat = DataFormat.Default)]
        public string editor_tileset
        {
            get { return _editor_tileset; }
            set { _editor_tileset = value; }
        }

        [ProtoMember(7, IsRequired = true, Name = @"animation_file", DataFormat = DataFormat.Default)]
        public string animation_file
        {
            get { return _animation_file; }
            set { _animation_file = value; }
        }

        [ProtoMember(8, IsRequired = true, Name = @"position", DataFormat = DataFormat.Default)]
        public Wvector position
        {
            get { return _position; }
            set { _position = value; }
        }

        [ProtoMember(9, IsRequired = true, Name = @"width", DataFormat = DataFormat.ZigZag)]
        public int width
        {
            get { return _width; }
            set { _width = value; }
        }

        [ProtoMember(10, IsRequired = true, Name = @"height", DataFormat = DataFormat.ZigZag)]
        public int height
        {
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// Both shape_type and type are plain ints under ZigZag; what their numbers stand for is
        /// decided by the code that reads them, not by this contract.
        /// </summary>
        [ProtoMember(11, IsRequired = true, Name = @"shape_type", DataFormat = DataFormat.ZigZag)]
        public int shape_type
        {
            get { return _shape_type; }
            set { _shape_type = value; }
        }

        [ProtoMember(12, IsRequired = true, Name = @"type", DataFormat = DataFormat.ZigZag)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// With IsRequired false and a DefaultValue, protobuf-net skips the field when it equals
        /// the default. For example, has_controller = false writes nothing for tag 13. On read the
        /// missing tag leaves the backing field at its C# default of false, which matches, so the
        /// value round-trips.
        /// </summary>
        [DefaultValue(false)]
        [ProtoMember(13, IsRequired = false, Name = @"has_controller", DataFormat = DataFormat.Default)]
        public bool has_controller
        {
            get { return _has_controller; }
            set { _has_controller = value; }
        }

        [DefaultValue(false)]
        [ProtoMember(14, IsRequired = false, Name = @"no_collisions", DataFormat = DataFormat.Default)]
        public bool no_collisions
        {
            get { return _no_collisions; }
            set { _no_collisions = value; }
        }

        [DefaultValue(false)]
        [ProtoMember(15, IsRequired = false, Name = @"has_callback", DataFormat = DataFormat.Default)]
        public bool has_callback
        {
            get { return _has_callback; }
            set { _has_callback = value; }
        }

        /// <summary>
        /// z_order 0 is omitted under this rule. A value of -1 is written as tag 16 with ZigZag
        /// value 1.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(16, IsRequired = false, Name = @"z_order", DataFormat = DataFormat.ZigZag)]
        public int z_order
        {
            get { return _z_order; }
            set { _z_order = value; }
        }

        [DefaultValue(false)]
        [ProtoMember(17, IsRequired = false, Name = @"custom_collisions", DataFormat = DataFormat.Default)]
        public bool custom_collisions
        {
            get { return _custom_collisions; }
            set { _custom_collisions = value; }
        }

        /// <summary>
        /// offsetx and offsety, col_width and col_height, and repeat_x and repeat_y all follow the
        /// same omit-when-zero rule. An entity using none of them encodes none of tags 18 to 23.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(18, IsRequired = false, Name = @"offsetx", DataFormat = DataFormat.ZigZag)]
        public int offsetx
        {
            get { return _offsetx; }
            set { _offsetx = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(19, IsRequired = false, Name = @"offsety", DataFormat = DataFormat.ZigZag)]
        public int offsety
        {
            get { return _offsety; }
            set { _offsety = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(20, IsRequired = false, Name = @"col_width", DataFormat = DataFormat.ZigZag)]
        public int col_width
        {
            get { return _col_width; }
            set { _col_width = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(21, IsRequired = false, Name = @"col_height", DataFormat = DataFormat.ZigZag)]
        public int col_height
        {
            get { return _col_height; }
            set { _col_height = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(22, IsRequired = false, Name = @"repeat_x", DataFormat = DataFormat.ZigZag)]
        public int repeat_x
        {
            get { return _repeat_x; }
            set { _repeat_x = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(23, IsRequired = false, Name = @"repeat_y", DataFormat = DataFormat.ZigZag)]
        public int repeat_y
        {
            get { return _repeat_y; }
            set { _repeat_y = value; }
        }

        /// <summary>
        /// start_frame is also dropped when 0, so a reader that finds no tag 24 sees frame 0.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(24, IsRequired = false, Name = @"start_frame", DataFormat = DataFormat.ZigZag)]
        public int start_frame
        {
            get { return _start_frame; }
            set { _start_frame = value; }
        }

        /// <summary>
        /// FixedSize float with default 0.0f. A parallax of 0 is omitted, while 0.5f is written as
        /// tag 25 followed by exactly four bytes.
        /// </summary>
        [DefaultValue(0.0f)]
        [ProtoMember(25, IsRequired = false, Name = @"parallax_x", DataFormat = DataFormat.FixedSize)]
        public float parallax_x
        {
            get { return _parallax_x; }
            set { _parallax_x = value; }
        }

        [DefaultValue(0.0f)]
        [ProtoMember(26, IsRequired = false, Name = @"parallax_y", DataFormat = DataFormat.FixedSize)]
        public float parallax_y
        {
            get { return _parallax_y; }
            set { _parallax_y = value; }
        }

        #region IExtensible Members

        /// <summary>
        /// Extension-store hook; unknown entity tags are kept, which lets data written with extra
        /// fields pass through these classes intact.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// A rectangular trigger area: identifier, Wvector position, width, height, callback name and a
    /// repeat flag, all required.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"trigger")]
    public class trigger : IExtensible
    {
        private string _callback_func;
        private int _height;
        private Wvector _position;
        private bool _repeat;
        private string _trigger_id;
        private int _width;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"trigger_id", DataFormat = DataFormat.Default)]
        public string trigger_id
        {
            get { return _trigger_id; }
            set { _trigger_id = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"position", DataFormat = DataFormat.Default)]
        public Wvector position
        {
            get { return _position; }
            set { _position = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"width", DataFormat = DataFormat.ZigZag)]
        public int width
        {
            get { return _width; }
            set { _width = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"height", DataFormat = DataFormat.ZigZag)]
        public int height
        {
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// The callback is stored only as a string name; this contract does not resolve or check
        /// it.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"callback_func", DataFormat = DataFormat.Default)]
        public string callback_func
        {
            get { return _callback_func; }
            set { _callback_func = value; }
        }

        /// <summary>
        /// Because the bool is required, false is still written, as tag 6 with varint 0, rather
        /// than being left out.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = @"repeat", DataFormat = DataFormat.Default)]
        public bool repeat
        {
            get { return _repeat; }
            set { _repeat = value; }
        }

        #region IExtensible Members

        /// <summary>
        /// Extension-store hook; it preserves unknown trigger tags.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// A text element: identifier, position, size, font settings, content, colour and script
    /// references are required. Tags 8 to 10 hold optional sprite names, and tags 15 to 20 hold
    /// optional callback, ordering, parallax and rendering flags.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"text_object")]
    public class text_object : IExtensible
    {
        private int _font_align;
        private string _font_name;
        private int _font_size;
        private int _height;
        private bool _has_callback;
        private float _parallax_x;
        private float _parallax_y;
        private Wvector _position;
        private string _script_ctor;
        private string _script_module;
        private string _text_content;
        private Wcolor _text_color;
        private string _text_id;
        private int _width;
        private int _z_order;
        private bool _no_culling;
        private bool _no_translation;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"text_id", DataFormat = DataFormat.Default)]
        public string text_id
        {
            get { return _text_id; }
            set { _text_id = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"position", DataFormat = DataFormat.Default)]
        public Wvector position
        {
            get { return _position; }
            set { _position = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"width", DataFormat = DataFormat.ZigZag)]
        public int width
        {
            get { return _width; }
            set { _width = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"height", DataFormat = DataFormat.ZigZag)]
        public int height
        {
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// Font size and alignment use ZigZag ints; the meaning of the alignment values is left to
        /// the consumer.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"font_size", DataFormat = DataFormat.ZigZag)]
        public int font_size
        {
            get { return _font_size; }
            set { _font_size = value; }
        }

        [ProtoMember(6, IsRequired = true, Name = @"font_name", DataFormat = DataFormat.Default)]
        public string font_name
        {
            get { return _font_name; }
            set { _font_name = value; }
        }

        [ProtoMember(7, IsRequired = true, Name = @"font_align", DataFormat = DataFormat.ZigZag)]
        public int font_align
        {
            get { return _font_align; }
            set { _font_align = value; }
        }

        /// <summary>
        /// The initializer equals the DefaultValue below. A value omitted on write therefore reads
        /// back as the same value, because deserialisation leaves the initialised field untouched
        /// when tag 8 is absent.
        /// </summary>
        private string _sprite_corner = "";

        [DefaultValue("")]
        [ProtoMember(8, IsRequired = false, Name = @"sprite_corner", DataFormat = DataFormat.Default)]
        public string sprite_corner
        {
            get { return _sprite_corner; }
            set { _sprite_corner = value; }
        }

        /// <summary>
        /// Same pairing of initializer and DefaultValue as sprite_corner; it keeps tag 9
        /// round-trippable when omitted.
        /// </summary>
        private string _sprite_side = "";

        [DefaultValue("")]
        [ProtoMember(9, IsRequired = false, Name = @"sprite_side", DataFormat = DataFormat.Default)]
        public string sprite_side
        {
            get { return _sprite_side; }
            set { _sprite_side = value; }
        }

        /// <summary>
        /// Same pairing again, for tag 10.
        /// </summary>
        private string _sprite_background = "";

        [DefaultValue("")]
        [ProtoMember(10, IsRequired = false, Name = @"sprite_background", DataFormat = DataFormat.Default)]
        public string sprite_background
        {
            get { return _sprite_background; }
            set { _sprite_background = value; }
        }

        /// <summary>
        /// Tag 11 is declared after the optional sprites but is required. Renumbering any tag here
        /// would make existing encoded data decode into the wrong properties.
        /// </summary>
        [ProtoMember(11, IsRequired = true, Name = @"text_content", DataFormat = DataFormat.Default)]
        public string text_content
        {
            get { return _text_content; }
            set { _text_content = value; }
        }

        /// <summary>
        /// Nested Wcolor message; its four channels are written inside this field as their own tags
        /// 1 to 4.
        /// </summary>
        [ProtoMember(12, IsRequired = true, Name = @"text_color", DataFormat = DataFormat.Default)]
        public Wcolor text_color
        {
            get { return _text_color; }
            set { _text_color = value; }
        }

        [ProtoMember(13, IsRequired = true, Name = @"script_ctor", DataFormat = DataFormat.Default)]
        public string script_ctor
        {
            get { return _script_ctor; }
            set { _script_ctor = value; }
        }

        [ProtoMember(14, IsRequired = true, Name = @"script_module", DataFormat = DataFormat.Default)]
        public string script_module
        {
            get { return _script_module; }
            set { _script_module = value; }
        }

        /// <summary>
        /// Optional with DefaultValue false, so only a true value adds tag 15 to the output.
        /// </summary>
        [DefaultValue(false)]
        [ProtoMember(15, IsRequired = false, Name = @"has_callback", DataFormat = DataFormat.Default)]
        public bool has_callback
        {
            get { return _has_callback; }
            set { _has_callback = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(16, IsRequired = false, Name = @"z_order", DataFormat = DataFormat.ZigZag)]
        public int z_order
        {
            get { return _z_order; }
            set { _z_order = value; }
        }

        /// <summary>
        /// Same FixedSize float with a 0.0f default as entity's parallax. Only non-zero factors
        /// cost four bytes plus the tag.
        /// </summary>
        [DefaultValue(0.0f)]
        [ProtoMember(17, IsRequired = false, Name = @"parallax_x", DataFormat = DataFormat.FixedSize)]
        public float parallax_x
        {
            get { return _parallax_x; }
            set { _parallax_x = value; }
        }

        [DefaultValue(0.0f)]
        [ProtoMember(18, IsRequired = false, Name = @"parallax_y", DataFormat = DataFormat.FixedSize)]
        public float parallax_y
        {
            get { return _parallax_y; }
            set { _parallax_y = value; }
        }

        /// <summary>
        /// Both no_culling and no_translation are omitted when false. Their effect depends entirely
        /// on the code that consumes text_object.
        /// </summary>
        [DefaultValue(false)]
        [ProtoMember(19, IsRequired = false, Name = @"no_culling", DataFormat = DataFormat.Default)]
        public bool no_culling
        {
            get { return _no_culling; }
            set { _no_culling = value; }
        }

        [DefaultValue(false)]
        [ProtoMember(20, IsRequired = false, Name = @"no_translation", DataFormat = DataFormat.Default)]
        public bool no_translation
        {
            get { return _no_translation; }
            set { _no_translation = value; }
        }

        #region IExtensible Members

        /// <summary>
        /// Extension-store hook; unknown text_object tags survive a round trip.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// A single tile change inside a TilemapFrame: an index and a tile identifier, both required
    /// ZigZag ints.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"TileInfo")]
    public class TileInfo : IExtensible
    {
        private int _id_tile;
        private int _index;
        private IExtension extensionObject;

        /// <summary>
        /// ZigZag keeps small values short. An index of 100 becomes 200, a two-byte varint, and -1
        /// becomes 1, one byte. How index maps onto map coordinates is not defined here.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = DataFormat.ZigZag)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"id_tile", DataFormat = DataFormat.ZigZag)]
        public int id_tile
        {
            get { return _id_tile; }
            set { _id_tile = value; }
        }

        #region IExtensible Members

        /// <summary>
        /// Extension-store hook; unknown TileInfo tags are retained across reading and writing.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
}
