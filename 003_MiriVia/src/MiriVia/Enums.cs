/*
 * Declares the editor's callback delegates and MiriVia enums for tools, modes, history actions and
 * resource kinds, plus PBInterface enums marked for protobuf-net serialization. In the contract
 * enums the ProtoEnum Value is the number written to serialized data, while the ProtoEnum Name can
 * differ from the C# member name.
 */
using System;
using PBInterface;
using System.Drawing;
using ProtoBuf;
using System.Windows.Forms;
namespace MiriVia
{
    /// <summary>
    /// Each delegate names its target by a string id: tile changes by layer id, entity and trigger
    /// changes by that object's id.
    /// </summary>
    public delegate void change_tile_delegate(Int32 tile_id, Int32 tilepos, string layer_id);
    public delegate void change_multi_tile_delegate(Int32[] tiles_id, Int32 start_tile, Int32[] rectangle_values, string layer_id);
    public delegate void entity_setpos_delegate(Point pos, string entity_id);
    public delegate void trigger_resize_delegate(Size trig_size, string trigger_id);
	
	public enum Tools
	{
		Pencil,
		FloodFill,
		Waypoint,
		Trigger,
		Entity
	}
	
	public enum GlobalMode
	{
		Play,
		/// <summary>
		/// Entity is an alias of Play, so both equal 0 and cannot be told apart at run time; Editor
		/// follows as 1.
		/// </summary>
		Entity = Play,
		Editor,
	}

    public enum HistoryAction
    {
        SetTile,
        FloodTile,
        SetTriggerSize,
        SetMultiTile,
        SetPosition
    }

    public enum UndoRedo
    {
        Undo,
        Redo
    }

    public enum ResxType
    {
        texture,
        sound,
        animation,
        font,
        level,
        shader,
    }
	
	
	public enum AnchorType
	{
		TopLeft,
		BottomLeft,
	}
	
	public enum ExportLogType
	{
		INFO,
		WARNING,
        ERROR
	}
	
    public enum DialogMode
    {
        Ajout,
        Modif,
    }
}

namespace PBInterface
{
	/// <summary>
	/// Serialized data holds the numbers 1 to 5, so renumbering a member would change how
	/// previously written values are read back.
	/// </summary>
	[ProtoContract(Name=@"type_physics")]
	public enum type_physics
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"BOX", Value=1)]
		BOX = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CIRCLE", Value=2)]
		CIRCLE = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"U_SHAPE", Value=3)]
		U_SHAPE = 3,
		
		[global::ProtoBuf.ProtoEnum(Name=@"MULTI_SHAPES", Value=4)]
		MULTI_SHAPES = 4,

		[global::ProtoBuf.ProtoEnum(Name=@"CUSTOM_SHAPE", Value=5)]
		CUSTOM_SHAPE = 5
	}
	
	[ProtoContract(Name=@"type_param_shader")]
	public enum type_param_shader
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"uniform_float", Value=1)]
		uniform_float = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"texture", Value=2)]
		texture = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"light", Value=3)]
		light = 3,
		
		[global::ProtoBuf.ProtoEnum(Name=@"constant", Value=4)]
		constant = 4,
		
		[global::ProtoBuf.ProtoEnum(Name=@"attribute_array", Value=5)]
		attribute_array = 5
		
	}

    /// <summary>
    /// Numbering here starts at 0, unlike the contract enums before it, which start at 1.
    /// </summary>
    [ProtoContract(Name = @"type_light")]
    public enum type_light
    {
        [global::ProtoBuf.ProtoEnum(Name = @"l_omni", Value = 0)]
        l_omni = 0,

        [global::ProtoBuf.ProtoEnum(Name = @"l_directional", Value = 1)]
        l_directional = 1
    }

    [ProtoContract(Name = @"type_mesh")]
    public enum type_mesh
    {
        [global::ProtoBuf.ProtoEnum(Name = @"l_none", Value = 0)]
        l_none = 0,

        [global::ProtoBuf.ProtoEnum(Name = @"l_tetrahedron", Value = 1)]
        l_tetrahedron = 1,
    }

    /// <summary>
    /// The C# names TILE and ENTITY map to the contract names NORMAL and OBJECTS; the stored values
    /// 1 and 3 are what tie them together.
    /// </summary>
    [ProtoContract(Name = @"type_layer")]
    public enum LayerType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"NORMAL", Value = 1)]
        TILE = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"COLLISIONS", Value = 2)]
        COLLISIONS = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"OBJECTS", Value = 3)]
        ENTITY = 3,
    }

	[ProtoContract(Name=@"type_entity")]
	public enum type_entity
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"DOOR", Value=1)]
		DOOR = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"PROPS", Value=2)]
		PROPS = 2
			
	}
	
	
	[ProtoContract(Name=@"type_alignement")]
	public enum type_alignement
	{
		
		[global::ProtoBuf.ProtoEnum(Name=@"left", Value=1)]
		left = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"center", Value=2)]
		center = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"right", Value=3)]
		right = 3,

        /// <summary>
        /// none takes 4, after the three alignments, rather than 0.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"none", Value = 4)]
        none = 4
	}
}

namespace MiriVia
{
	public enum GeneratorMovement
	{
		LinearHorizontal,
		LinearVertical		
	}
}
