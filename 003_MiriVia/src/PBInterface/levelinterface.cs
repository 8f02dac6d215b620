/*
 * Defines protobuf-net data contracts for a level stored as a nested tree. A Level holds a list of
 * Map messages. Each Map holds a list of Layer messages plus a flat integer collision list. Each
 * Layer holds tile integers together with lists of entities, triggers, texts, groups, sounds,
 * lights, animation frames and shader parameters. The classes carry no logic, and protobuf-net
 * reads and writes them by their ProtoMember tags, so the tag numbers, not the property names,
 * define the wire format. Each class implements IExtensible and keeps one extension object, so
 * fields with tags it does not declare are kept when an instance is read and written back.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PBInterface
{
    /// <summary>
    /// One layer of a map, stored in Map.layer_array. Its tags run from 1 to 26 with no member for
    /// 6, so a field 6 found in incoming data is held only in the extension object.
    /// </summary>
    [ProtoContract(Name = "Layer")]
	[Serializable]
    public class Layer : IExtensible
    {
        /// <summary>
        /// Tags 1 to 5 are marked required, so protobuf-net writes them on every serialize even
        /// when they hold a default value, unlike the optional members further down.
        /// </summary>
        private string _layer_id;
        [ProtoMember(1, IsRequired = true, Name = @"layer_id", DataFormat = DataFormat.Default)]
        public string layer_id
        {
            get { return _layer_id; }
            set { _layer_id = value; }
        }

        private int _order;
        /// <summary>
        /// TwosComplement writes a plain varint: an order of 5 takes one byte, but any negative
        /// order takes ten bytes because the sign is not zig-zag encoded.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"order", DataFormat = DataFormat.TwosComplement)]
        public int order
        {
            get { return _order; }
            set { _order = value; }
        }

        /// <summary>
        /// The list has no setter and is created with the object, so it is never null; on read
        /// protobuf-net adds elements to this instance. Without packing, each element gets its own
        /// tag, so the tiles 1, 2, 3 cost three key bytes plus three value bytes, six in all.
        /// </summary>
        private readonly List<int> _tile_array = new List<int>();
        [ProtoMember(3, Name = @"tile_array", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> tile_array
        {
            get { return _tile_array; }
        }

        private int _type;
        [ProtoMember(4, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _editor_order;
        [ProtoMember(5, IsRequired = true, Name = @"editor_order", DataFormat = DataFormat.TwosComplement)]
        public int editor_order
        {
            get { return _editor_order; }
            set { _editor_order = value; }
        }

        private float _opacity = default(float);
        /// <summary>
        /// FixedSize stores the float as four bytes. Because the member is optional with a
        /// DefaultValue of 0, an opacity of exactly 0 is not written, and a reader that finds no
        /// tag 7 leaves the field at its initial 0.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = @"opacity", DataFormat = DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float opacity
        {
            get { return _opacity; }
            set { _opacity = value; }
        }

        /// <summary>
        /// Optional booleans follow the same rule: false is never written, so the stream cannot
        /// tell an explicit false from an absent value.
        /// </summary>
        private bool _destructible = default(bool);
        [ProtoMember(8, IsRequired = false, Name = @"destructible", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool destructible
        {
            get { return _destructible; }
            set { _destructible = value; }
        }


        private int _destruct_tile_id = default(int);
        [ProtoMember(9, IsRequired = false, Name = @"destruct_tile_id", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int destruct_tile_id
        {
            get { return _destruct_tile_id; }
            set { _destruct_tile_id = value; }
        }

        /// <summary>
        /// Each entity is written as a length-delimited sub-message under tag 10 and appended on
        /// read in stream order, so list order survives a round trip. The other message lists below
        /// behave the same way.
        /// </summary>
        private readonly List<entity> _entity_array = new List<entity>();
        [ProtoMember(10, Name = @"entity_array", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<entity> entity_array
        {
            get { return _entity_array; }
        }

        private readonly List<trigger> _trigger_array = new List<trigger>();
        [ProtoMember(11, Name = @"trigger_array", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<trigger> trigger_array
        {
            get { return _trigger_array; }
        }

        private readonly List<text_object> _text_array = new List<text_object>();
        [ProtoMember(12, Name = @"text_array", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<text_object> text_array
        {
            get { return _text_array; }
        }

        private bool _animated = default(bool);
        [ProtoMember(13, IsRequired = false, Name = @"animated", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool animated
        {
            get { return _animated; }
            set { _animated = value; }
        }

        /// <summary>
        /// Nothing in this class ties animated, frames and editor_current_frame together, so the
        /// code that fills them must keep them consistent.
        /// </summary>
        private readonly List<TilemapFrame> _frames = new List<TilemapFrame>();
        [ProtoMember(14, Name = @"frames", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TilemapFrame> frames
        {
            get { return _frames; }
        }

        private int _editor_current_frame = default(int);
        [ProtoMember(15, IsRequired = false, Name = @"editor_current_frame", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int editor_current_frame
        {
            get { return _editor_current_frame; }
            set { _editor_current_frame = value; }
        }

        /// <summary>
        /// The parallax factors are optional FixedSize floats, so a value of 0 on either axis is
        /// omitted from the stream and read back as 0.
        /// </summary>
        private float _parallax_x = default(float);
        [ProtoMember(16, IsRequired = false, Name = @"parallax_x", DataFormat = DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float parallax_x
        {
            get { return _parallax_x; }
            set { _parallax_x = value; }
        }

        private float _parallax_y = default(float);
        [ProtoMember(17, IsRequired = false, Name = @"parallax_y", DataFormat = DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float parallax_y
        {
            get { return _parallax_y; }
            set { _parallax_y = value; }
        }

        /// <summary>
        /// Starts as an empty string to match its DefaultValue. A new Layer and one read from data
        /// without tag 18 both hold "" rather than null, and an empty value is skipped on write.
        /// </summary>
        private string _tileset_id = "";
        [ProtoMember(18, IsRequired = false, Name = @"tileset_id", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string tileset_id
        {
            get { return _tileset_id; }
            set { _tileset_id = value; }
        }

        private bool _visible = default(bool);
        [ProtoMember(19, IsRequired = false, Name = @"visible", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        private readonly List<GroupEntity> _group_array = new List<GroupEntity>();
        [ProtoMember(20, Name = @"group_array", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GroupEntity> group_array
        {
            get { return _group_array; }
        }

        private readonly List<SoundSource> _sound_array = new List<SoundSource>();
        [ProtoMember(21, Name = @"sound_array", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SoundSource> sound_array
        {
            get { return _sound_array; }
        }

        private readonly List<LightSource> _light_array = new List<LightSource>();
        [ProtoMember(22, Name = @"light_array", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<LightSource> light_array
        {
            get { return _light_array; }
        }

        /// <summary>
        /// Same empty-string default as tileset_id. This string is stored next to the parameters
        /// list, but this class does not check one against the other.
        /// </summary>
        private string _shader_program = "";
        [ProtoMember(23, IsRequired = false, Name = @"shader_program", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string shader_program
        {
            get { return _shader_program; }
            set { _shader_program = value; }
        }

        private readonly List<shaders_parameters> _parameters = new List<shaders_parameters>();
        [ProtoMember(24, Name = @"parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<shaders_parameters> parameters
        {
            get { return _parameters; }
        }

        /// <summary>
        /// The scroll-lock flags are independent optional booleans, so either axis can be set alone
        /// and a false value is never written.
        /// </summary>
        private bool _no_scroll_x = default(bool);
        [ProtoMember(25, IsRequired = false, Name = @"no_scroll_x", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool no_scroll_x
        {
            get { return _no_scroll_x; }
            set { _no_scroll_x = value; }
        }

        private bool _no_scroll_y = default(bool);
        [ProtoMember(26, IsRequired = false, Name = @"no_scroll_y", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool no_scroll_y
        {
            get { return _no_scroll_y; }
            set { _no_scroll_y = value; }
        }
        /// <summary>
        /// Backing storage for unknown fields. Extensible.GetExtensionObject creates it on demand
        /// when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// The interface is implemented explicitly, so the hook is not part of Layer's public
        /// members and is reached only through an IExtensible reference, which is how protobuf-net
        /// calls it.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
	/// <summary>
	/// A map inside a level. Every tag from 1 to 9 is required, so the id, size, entry point,
	/// tileset and both editor vectors are written on each serialize. Only zoom_value and the two
	/// lists may be left out.
	/// </summary>
	[ProtoContract(Name = "Map")]
	[Serializable]
    public class Map : IExtensible
    {
        /// <summary>
        /// The dimensions, entry point and collision list are stored side by side, but nothing here
        /// checks that one agrees with another.
        /// </summary>
        private string _map_id;
        [ProtoMember(1, IsRequired = true, Name = @"map_id", DataFormat = DataFormat.Default)]
        public string map_id
        {
            get { return _map_id; }
            set { _map_id = value; }
        }

        private int _col_count;
        [ProtoMember(2, IsRequired = true, Name = @"col_count", DataFormat = DataFormat.TwosComplement)]
        public int col_count
        {
            get { return _col_count; }
            set { _col_count = value; }
        }

        private int _row_count;
        [ProtoMember(3, IsRequired = true, Name = @"row_count", DataFormat = DataFormat.TwosComplement)]
        public int row_count
        {
            get { return _row_count; }
            set { _row_count = value; }
        }

        private int _entry_point;
        [ProtoMember(4, IsRequired = true, Name = @"entry_point", DataFormat = DataFormat.TwosComplement)]
        public int entry_point
        {
            get { return _entry_point; }
            set { _entry_point = value; }
        }

        private string _tileset_id;
        [ProtoMember(5, IsRequired = true, Name = @"tileset_id", DataFormat = DataFormat.Default)]
        public string tileset_id
        {
            get { return _tileset_id; }
            set { _tileset_id = value; }
        }

        /// <summary>
        /// The layers are owned by this map. They nest inside the Map message on the wire, so they
        /// are read back only as part of their map.
        /// </summary>
        private readonly List<Layer> _layer_array = new List<Layer>();
        [ProtoMember(6, Name = @"layer_array", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Layer> layer_array
        {
            get { return _layer_array; }
        }

        private readonly List<int> _collisions_array = new List<int>();
        [ProtoMember(7, Name = @"collisions_array", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> collisions_array
        {
            get { return _collisions_array; }
        }

        /// <summary>
        /// Starts as default(Wvector), so a Map built in code holds that value until a caller
        /// assigns a vector, and the required tag means it is written either way.
        /// </summary>
        private Wvector _editor_player_pos = default(Wvector);
        [ProtoMember(8, IsRequired = true, Name = @"editor_player_pos", DataFormat = DataFormat.Default)]
        public Wvector editor_player_pos
        {
            get { return _editor_player_pos; }
            set { _editor_player_pos = value; }
        }

        private Wvector _editor_pos = default(Wvector);
        [ProtoMember(9, IsRequired = true, Name = @"editor_pos", DataFormat = DataFormat.Default)]
        public Wvector editor_pos
        {
            get { return _editor_pos; }
            set { _editor_pos = value; }
        }

        private float _zoom_value = default(float);
        /// <summary>
        /// A zoom of exactly 0 is the DefaultValue and is omitted on write, so the reader sees 0
        /// again.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = @"zoom_value", DataFormat = DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float zoom_value
        {
            get { return _zoom_value; }
            set { _zoom_value = value; }
        }
        /// <summary>
        /// Same on-demand extension storage as in Layer, kept per Map instance.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    
	/// <summary>
	/// Root of the tree: a Level owns its maps, which own their layers, so serializing one Level
	/// writes the whole hierarchy as one message.
	/// </summary>
	[ProtoContract(Name = "Level")]
	[Serializable]
    public class Level : IExtensible
    {
        private string _level_id;
        [ProtoMember(1, IsRequired = true, Name = @"level_id", DataFormat = DataFormat.Default)]
        public string level_id
        {
            get { return _level_id; }
            set { _level_id = value; }
        }

        private int _tile_size;
        /// <summary>
        /// Required varint. A tile size of 0 is still written, because it is not optional.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"tile_size", DataFormat = DataFormat.TwosComplement)]
        public int tile_size
        {
            get { return _tile_size; }
            set { _tile_size = value; }
        }

        private readonly List<Map> _map_array = new List<Map>();
        [ProtoMember(3, Name = @"map_array", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Map> map_array
        {
            get { return _map_array; }
        }

        /// <summary>
        /// Optional strings default to "", so an empty script path is not written, and reading data
        /// without it leaves "".
        /// </summary>
        private string _script_file = "";
        [ProtoMember(4, IsRequired = false, Name = @"script_file", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string script_file
        {
            get { return _script_file; }
            set { _script_file = value; }
        }

        /// <summary>
        /// Follows the same empty-string rule as script_file under its own tag 5, so the two paths
        /// are stored and restored independently.
        /// </summary>
        private string _editor_script_file = "";

        [ProtoMember(5, IsRequired = false, Name = @"editor_script_file", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string editor_script_file
        {
            get { return _editor_script_file; }
            set { _editor_script_file = value; }
        }
        /// <summary>
        /// Extension storage for fields with tags the Level contract does not declare, created on
        /// demand like those in Map and Layer.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
