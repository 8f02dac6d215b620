/*
 * Declares the managed entry points into the native editor engine library named by enginePath,
 * along with the enums whose integer values cross that boundary. Every member is static and the
 * class keeps no state of its own, so tile maps, layers, selections, resources and any pending
 * level all live on the native side and are reached only through these calls. Data moves in four
 * forms: plain numbers, temporary single-byte strings, pinned arrays that the native code reads or
 * fills, and StringBuilder buffers it writes text into. Some calls work in sequence, such as
 * asking for a count or size before fetching the data it measures.
 */
using System;
using System.Runtime.InteropServices;
namespace MiriVia
{
	/// <summary>
	/// Besides the constant library name there are no fields. Each extern is resolved from that
	/// library the first time it is called. A missing library therefore surfaces as
	/// DllNotFoundException, and a missing export as EntryPointNotFoundException, at that first
	/// call rather than at startup.
	/// </summary>
	public class NativeFunc
	{
		/// <summary>
		/// Two-valued flag used instead of bool for every yes/no argument and return in this class.
		/// As an int-backed enum it crosses the boundary as a 32-bit integer, with wfalse as 0 and
		/// wtrue as 1.
		/// </summary>
		public enum wbool
		{
			/// <summary>
			/// A wbool returned from native code can hold any integer, so a result such as 2 equals
			/// neither named member. Testing result != wfalse treats every nonzero result as true,
			/// while result == wtrue does not.
			/// </summary>
			wfalse,
			wtrue
		};
		/// <summary>
		/// Mouse button passed as button_id to editor_click and editor_endclick.
		/// </summary>
		public enum WED_MouseButton
		{
			/// <summary>
			/// The members take 0 and 1 in order. Because editor_click and editor_endclick declare
			/// button_id as Int32, callers cast, so (int)WED_MouseButton.WB_RIGHT passes 1.
			/// </summary>
			WB_LEFT,
			WB_RIGHT
		};
		/// <summary>
		/// Named integer codes for collision cells. The numbering is not contiguous: 3 and 4 have
		/// no member. Code that loops over the range or maps these values to names must allow for
		/// the gaps, and a value read back as 3 or 4 will not match any member.
		/// </summary>
		public enum Collisions_Values
		{
			NO_COLLISION = 0,
			COLLISION = 1,
			COL_DESTROY = 2,
			COL_SLOPE = 5,
			/// <summary>
			/// Defined relative to COL_SLOPE, so it evaluates to 5 + 1 = 6 and sits between
			/// COL_SLOPE and COL_EDITABLE at 7. Raising COL_SLOPE moves this value as well and
			/// could make it equal COL_EDITABLE.
			/// </summary>
			COL_SLOPE_INVERSE = COL_SLOPE + 1,
			COL_EDITABLE = 7,
			COL_EDITABLE_2 = 8,
			COL_EDITABLE_3 = 9,
			/// <summary>
			/// COL_KILL at 10 is the largest value, so a lookup table indexed directly by these
			/// codes needs 11 entries, with slots 3 and 4 left unused.
			/// </summary>
			COL_KILL = 10
		};
		/// <summary>
		/// Tells entity calls which kind of object an id names. The remove, rename, select,
		/// position, visibility, z-order and render-box calls take it as an argument, and
		/// editor_entity_get_selection returns one. The explicit values 0 to 4 are what the native
		/// side receives, so renumbering or reordering members changes the meaning of every such
		/// call.
		/// </summary>
		public enum GAME_TYPE
		{
			GT_ENTITY = 0,
			GT_TRIGGER = 1,
			GT_TEXT = 2,
			GT_SOUND = 3,
			GT_LIGHT = 4
		};
		/// <summary>
		/// Must be a const because a DllImport argument has to be a compile-time constant. When
		/// loading, the runtime turns this bare name into the platform's library file name, for
		/// example by adding a .dll extension on Windows.
		/// </summary>
		public const String enginePath = "EvdarioEngine";

		/// <summary>
		/// In C#, long is 64-bit on every platform, so lparam is always passed as a 64-bit integer,
		/// while msg and wparam are 32-bit uint values.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_send_inputmessage(uint msg, uint wparam, long lparam);

		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_draw_frame();

		/// <summary>
		/// The Int32 array is pinned and passed as a pointer to its first element, so the native
		/// side writes the rectangle straight into it. No length travels with it, so the caller
		/// allocates whatever size the native side writes.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_get_select_rectangle([In, Out] Int32[] rect_values);

		/// <summary>
		/// The string is copied into a temporary null-terminated single-byte buffer that exists
		/// only for the call. Any pointer the native side keeps to it is invalid after return, and
		/// characters outside the system code page may not survive the conversion. Every LPStr
		/// parameter below behaves the same way.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_load_gamedll([MarshalAs(UnmanagedType.LPStr)] string game_dll_path);

		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_release_gamedll();

		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_release_localedb();

		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_load_localedb();

		/// <summary>
		/// editor_scroll and editor_set_scroll share the same float pair signature. The scroll
		/// position is read back separately through editor_getscrollX and editor_getscrollY.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_scroll(float mx, float my);

		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_set_scroll(float x, float y);

		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_focus_onplayer();
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_setplayer_pos(float x, float y);

		/// <summary>
		/// IntPtr keeps the window handle pointer-sized in both 32-bit and 64-bit processes. Each
		/// of the seven strings becomes its own temporary single-byte copy for the call, and all
		/// six integer arguments are 32-bit.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_start_engine(	IntPtr 	hwnd, Int32 	width, Int32 height,
														Int32 player_start_x,	Int32 player_start_y,
														Int32 startX, Int32 startY,
														[MarshalAs(UnmanagedType.LPStr)]string asset_path,
														[MarshalAs(UnmanagedType.LPStr)]string game_dll_path,
														[MarshalAs(UnmanagedType.LPStr)]string font,
														[MarshalAs(UnmanagedType.LPStr)]string prog_light,
														[MarshalAs(UnmanagedType.LPStr)]string prog_shadows,
                                                        [MarshalAs(UnmanagedType.LPStr)]string prog_mask,
														[MarshalAs(UnmanagedType.LPStr)]string raw_assets_path
														);	// Start the engine
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_resize_screen(Int32 width, Int32 height);	// Resize

		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_set_tilesize(Int32 tile_size);

		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_shutdown_engine();	// Stops the engine
		
		/// <summary>
		/// Optional values on an extern work like any C# optional parameter: they are filled in at
		/// each call site. The native function therefore always receives all four arguments, with
		/// wfalse (0) for each flag that is omitted.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_setcursor_pos(	Int32 x, Int32 y, 
														NativeFunc.wbool endcursor_only = NativeFunc.wbool.wfalse, 
														NativeFunc.wbool move_multi_selection = NativeFunc.wbool.wfalse);	// Sets cursor position
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_settargetpos(	Int32 x, Int32 y);	// Sets cursor position
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_setcursor_color(float r, float g, float b, float a);

		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_setfps_color(float r, float g, float b, float a);

		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_set_ambientcolor(float r, float g, float b, float a);

		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_setenable_lighting(NativeFunc.wbool enable);
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_setlight_progs(	[MarshalAs(UnmanagedType.LPStr)]string light_prog,
															[MarshalAs(UnmanagedType.LPStr)]string shadow_prog);
		
		/// <summary>
		/// The byte buffer and its length are passed separately. The marshaler pins map_data but
		/// never compares map_size with it, so passing (uint)map_data.Length keeps the native side
		/// from reading past the array. The same pairing recurs in every byte[]-plus-size call
		/// below.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_create_tilemap(Int32 tileWidth, Int32 tileHeight, 
														[In, Out] byte[] map_data, UInt32 map_size);	// Creates an initial tile map
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_Tilemap_TextureChanged();

		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_change_tile(Int32 tileId, Int32 tilePos, 
													[MarshalAs(UnmanagedType.LPStr)]string layer_id);	// Change a tile on the map

		/// <summary>
		/// No count travels with tiles_id, so this call does not limit how many entries the native
		/// side reads. The array has to be at least as long as what it consumes.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_change_multi_tile(	[In, Out] Int32[] tiles_id, Int32 start_pos,
															[MarshalAs(UnmanagedType.LPStr)]string layer_id);	// Change a tile on the map
		
		/// <summary>
		/// Adds a rectangle array to the multi-tile change. Like tiles_id, it is passed as a bare
		/// pointer without a length.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_change_multi_tile2(	[In, Out] Int32[] tiles_id,
																	Int32 start_pos,
																[In, Out] Int32[] rect_values,
																[MarshalAs(UnmanagedType.LPStr)]string layer_id);	

		/// <summary>
		/// current_frame is a plain Int32 chosen by the caller. The same frame number appears in
		/// editor_remove_animated_tile, so a tile is addressed by position, layer and frame
		/// together.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_change_animated_tile(Int32 tileId, Int32 tilePos, 
																[MarshalAs(UnmanagedType.LPStr)]string layer_id, 
																	Int32 current_frame);	// Change an animated tile on the map


		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_remove_animated_tile(Int32 tilePos, 
																[MarshalAs(UnmanagedType.LPStr)]string layer_id, 
																	Int32 current_frame);	// Remove an animated tile on the map

		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_goto_frame(Int32 frame, [MarshalAs(UnmanagedType.LPStr)]string layer_id) ;	// change all animated tiles to current frame
	
		/// <summary>
		/// Worked size: a map 40 tiles wide and 30 high needs new Int32[40 * 30], that is 1200
		/// values. Since no length is passed, a shorter array is overrun by the native copy.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_get_tilearray(	[In, Out] Int32[] arrayData,
														[MarshalAs(UnmanagedType.LPStr)]string layer_id,
														[MarshalAs(UnmanagedType.LPStr)]string map_id);	// Copy the edited array so it can be shown in the screen. Size is MAP_WIDTH * MAP_HEIGHT
		
		/// <summary>
		/// Returns the multi-selection size as an Int32. Because editor_get_multi_tiles passes no
		/// length, this count is what a caller sizes its array from before fetching.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 editor_get_num_multi_tiles();	// Gets the value of multi selection tiles size

		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_get_multi_tiles(	[In, Out] Int32[] tileids,
													[MarshalAs(UnmanagedType.LPStr)]string layer_id);	// Get all the selected tiles that were changed and that are different from -1.

		/// <summary>
		/// Sized like editor_get_tilearray, but keyed by map only, with no layer argument.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_getcollisions_array(	[In, Out] Int32[] arrayData,
															[MarshalAs(UnmanagedType.LPStr)]string map_id);	// Copy the collision array so it can be shown in the screen. Size is MAP_WIDTH * MAP_HEIGHT

		/// <summary>
		/// The collision value comes back through the array instead of a return value, so the
		/// caller passes an array and reads its first element afterwards.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_getcollision(	[In, Out] Int32[] tileid, Int32 tilepos);	// Get collision for a tile

		/// <summary>
		/// The whole array goes back in one call with no size parameter, so it must keep the
		/// map-sized length it was read with.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_update_collisions_data(	[In, Out] Int32[] arrayData);	// Update the collision array after change

		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_removecollisions();	// Removes the spriteNode that is containing the collisions

		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_changecollisionsvisibility(NativeFunc.wbool visible);	// Set the collisions to be visible or not on the screen

		/// <summary>
		/// Unlike editor_getcollision, this setter takes the value directly instead of through an
		/// array.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_change_collision(	Int32 tileid, Int32 tilepos);	// Change collision for a tile

		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_update_tilemap(	[In, Out] Int32[] arrayData,
															[MarshalAs(UnmanagedType.LPStr)]string layer_id);	// Update the content of the current tilemap.

		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_clean_tilemap();	// Removes the current tilemap

		/// <summary>
		/// The layer is handed over as an opaque byte buffer whose layout the native side defines.
		/// editor_update_layer and editor_update_layercontent take the same buffer-plus-size pair.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_addlayer([In, Out] byte[] layer_data, UInt32 layer_size);	//Creates a new layer.

		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_removelayer([MarshalAs(UnmanagedType.LPStr)]string layer_id);	// Remove a layer
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_update_layer(	[In, Out] byte[] layer_data, UInt32 layer_size);	// Update the information about a tile layer
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_update_layercontent(	[In, Out] byte[] layer_data, UInt32 layer_size);	// Update the information about a tile layer
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_changelayer_visibility(NativeFunc.wbool visible, [MarshalAs(UnmanagedType.LPStr)]string layer_id);	// Set a specific layer to be visible or not
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_changecollisions_color(float a);	// Change the cell color

		/// <summary>
		/// Returns through an array, like editor_getcollision, but scoped to one layer.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_get_tile(	[In, Out] Int32[] tileid, Int32 tilepos, 
													[MarshalAs(UnmanagedType.LPStr)]string layer_id);	// Get a tile for a Tile Map layer
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_changelayer_id(	[MarshalAs(UnmanagedType.LPStr)]string old_layer,
															[MarshalAs(UnmanagedType.LPStr)]string new_layer);		// Changes the id of a layer
										
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_changelayer_order(	[MarshalAs(UnmanagedType.LPStr)]string layer_id, Int32 new_draw_order);
										
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_change_mode(NativeFunc.wbool pmode);
	
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_play_move(float mX, float mY);	
		
		/// <summary>
		/// short keeps input_event 16-bit. pressed crosses as 0 or 1.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_game_input(short input_event, NativeFunc.wbool pressed);
		
		/// <summary>
		/// A C# char holds one UTF-16 unit. A character above U+FFFF arrives as a surrogate pair,
		/// which must be combined, for example with char.ConvertToUtf32, before it is passed here
		/// as a single code point.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_game_char(UInt32 codepoint);
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_update_collisions();
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_switchmap(	[MarshalAs(UnmanagedType.LPStr)]string map_id);
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_changemap_id(	[MarshalAs(UnmanagedType.LPStr)]string old_map,
														[MarshalAs(UnmanagedType.LPStr)]string new_map);
		
		/// <summary>
		/// width and height are Int32 while zoomfactor is float, so fractional zoom such as 1.5
		/// passes through unrounded.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_setzoom(	Int32 width, Int32 height, float zoomfactor);

		/// <summary>
		/// width, height and data_size are passed independently, and nothing in this declaration
		/// checks them against each other or against image_data.Length.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_addtextureresx(	[MarshalAs(UnmanagedType.LPStr)]string texture_name,
															Int32 width, Int32 height,
															[In, Out] byte[] image_data, UInt32 data_size);
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_addanimresx(	[MarshalAs(UnmanagedType.LPStr)]string anim_name,
														[In, Out] byte[] anim_data, UInt32 anim_size);
		
		/// <summary>
		/// The update variants mirror the add signatures exactly, so the same name and buffer
		/// layout can be sent again to replace a resource.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_updatetextureresx(	[MarshalAs(UnmanagedType.LPStr)]string texture_name,
															Int32 width, Int32 height,
															[In, Out] byte[] image_data, UInt32 data_size);
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_updateanimresx(	[MarshalAs(UnmanagedType.LPStr)]string anim_name,
														[In, Out] byte[] anim_data, UInt32 anim_size);
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_updatespriteanimations([MarshalAs(UnmanagedType.LPStr)]string anim_name);

		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_setpacker([In, Out] byte[] packer_data, UInt32 packer_size);

		/// <summary>
		/// Sound and shader resources are registered by name and file path, unlike textures and
		/// animations, which arrive as byte buffers. Their update calls take only the name.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_addsoundresx(	[MarshalAs(UnmanagedType.LPStr)]string sound_name,
														[MarshalAs(UnmanagedType.LPStr)]string sound_path);

		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_updatesoundresx([MarshalAs(UnmanagedType.LPStr)]string sound_name);

		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_addshaderresx(	[MarshalAs(UnmanagedType.LPStr)]string shader_name,
														[MarshalAs(UnmanagedType.LPStr)]string shader_path);

		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_updateshaderresx([MarshalAs(UnmanagedType.LPStr)]string shader_name);

		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_updatespritetextures([MarshalAs(UnmanagedType.LPStr)]string texture_name);

		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern float editor_getscrollX();
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern float editor_getscrollY();

		/// <summary>
		/// Returns a wbool, so test it with != wfalse as described on that enum.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern NativeFunc.wbool editor_resx_exist(	[MarshalAs(UnmanagedType.LPStr)]string resx_name);
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_showcursor(	NativeFunc.wbool show_cursor,
														NativeFunc.wbool show_selector);
		
		/// <summary>
		/// The position is written into the caller's array instead of being returned.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_get_playerposition([In, Out] Int32[] array_pos);	// Gets the player position

		/// <summary>
		/// button_id carries a WED_MouseButton cast to Int32. The target coordinates are floats,
		/// unlike the Int32 positions of editor_setcursor_pos.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_click(	float targetX, float targetY, 
												Int32 button_id);	// finger click/touch
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_endclick(	float targetX, float targetY, 
													Int32 button_id);	// finger end click/touch
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_setdestructible(	[MarshalAs(UnmanagedType.LPStr)]string layer_id,
															Int32 tile_destruct_id);
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_cleardestructible();
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_regen_textcoord(	[MarshalAs(UnmanagedType.LPStr)]string layer_id);
		
		/// <summary>
		/// A StringBuilder is marshaled as a writable single-byte buffer sized from its Capacity,
		/// and the text written into it is copied back after the call. No length is passed, so set
		/// Capacity large enough beforehand. This also applies to editor_get_lua_log,
		/// editor_entity_get_selection and editor_getlevelpending.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_exec_string(	[MarshalAs(UnmanagedType.LPStr)]string buffer,
														System.Text.StringBuilder return_value);
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_set_call_script(	NativeFunc.wbool call);

		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_draw_debug_collisions(	NativeFunc.wbool show);

		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_get_lua_log(System.Text.StringBuilder return_value);		
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_reloadconfig();		
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_reloadshaderconfig();		
		
		/// <summary>
		/// Entity data arrives as a serialized byte buffer paired with its size, and map_id names
		/// the map it is added to. editor_updateentity omits map_id.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_addentity(	[MarshalAs(UnmanagedType.LPStr)]string entity_id,
														[In, Out] byte[] entity_data, UInt32 entity_size,
														[MarshalAs(UnmanagedType.LPStr)]string map_id);	// Add a new entity
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_updateentity(	[MarshalAs(UnmanagedType.LPStr)]string entity_id,
													[In, Out] byte[] entity_data, UInt32 entity_size);	// Update an existing entity
		
		/// <summary>
		/// Removal, renaming, position, visibility and z-order changes all pair the id with a
		/// GAME_TYPE. An id alone is therefore not enough to address an object through these calls.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_removeentity(	[MarshalAs(UnmanagedType.LPStr)]string entity_id,
													NativeFunc.GAME_TYPE type);	// Remove an entity
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_changeentityid(	[MarshalAs(UnmanagedType.LPStr)]string old_id,
															[MarshalAs(UnmanagedType.LPStr)]string new_id,
															NativeFunc.GAME_TYPE type);	// Changes the id of an entity
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_selectentity(	[MarshalAs(UnmanagedType.LPStr)]string select_name,
														NativeFunc.GAME_TYPE type, NativeFunc.wbool add_to_selection);	// Select an entity to show properties
		
		/// <summary>
		/// Here add_to_selection defaults to wfalse, while editor_selectentity, which selects by
		/// name, requires the flag explicitly.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_selectentity_pos(	Int32 posX, Int32 posY, Int32 z_order,
															NativeFunc.wbool add_to_selection = NativeFunc.wbool.wfalse);	// Select an entity to show properties , based in a position
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_entity_unselect();	// Unselect an entity
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern NativeFunc.wbool editor_has_entity_selected();	// Verifies if an entity is selected
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 editor_get_num_selection();
		
		/// <summary>
		/// One call yields both parts of a selection: the name is written into buff and the kind is
		/// returned as GAME_TYPE. num_selection is passed as a plain Int32, alongside the count
		/// from editor_get_num_selection.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern NativeFunc.GAME_TYPE editor_entity_get_selection(	System.Text.StringBuilder buff, Int32 num_selection);	// Get the entity currently selected name
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_entity_update_pos(	[MarshalAs(UnmanagedType.LPStr)]string entity_id,
															Int32 posX, Int32 posY, NativeFunc.GAME_TYPE type);	// Updates the entity position
															
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_entity_set_visible(	[MarshalAs(UnmanagedType.LPStr)]string entity_id,
														NativeFunc.wbool visible, NativeFunc.GAME_TYPE type);	// Change entity visibility

		/// <summary>
		/// Unlike editor_addentity, this add takes a zorder. editor_addsound and editor_addlight
		/// share the same shape.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_addtrigger([MarshalAs(UnmanagedType.LPStr)]string entity_id,
		[In, Out] byte[] entity_data, UInt32 entity_size, [MarshalAs(UnmanagedType.LPStr)]string map_id, Int32 zorder);	// Add a new field (non renderable)
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_updatetrigger(	[MarshalAs(UnmanagedType.LPStr)]string entity_id,
															[In, Out] byte[] entity_data, UInt32 entity_size);	// Update an existing VOB trigger
	
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_addtextentity(	[MarshalAs(UnmanagedType.LPStr)]string entity_id,
														[In, Out] byte[] entity_data, UInt32 entity_size,
														[MarshalAs(UnmanagedType.LPStr)]string map_id);	// Add a new entity

		/// <summary>
		/// Unlike editor_updateentity and editor_updatetrigger, this update also takes map_id.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_updatetextentity(	[MarshalAs(UnmanagedType.LPStr)]string entity_id,
														[In, Out] byte[] entity_data, UInt32 entity_size, [MarshalAs(UnmanagedType.LPStr)]string map_id);	// Update an existing entity

		/// <summary>
		/// The two direction arguments are 16-bit, unlike the 32-bit counts before them.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_Tilemap_resize(Int32 rowcount, Int32 colcount,
														Int16 row_direction, Int16 col_direction);
														
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_Tilemap_changeopacity(	[MarshalAs(UnmanagedType.LPStr)]string layer_id,
																float  a);
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_set_module(	[MarshalAs(UnmanagedType.LPStr)]string module_name);
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern NativeFunc.wbool editor_has_player();	// Verifies if the player entity exists
		
		/// <summary>
		/// Per their comments, these calls form a sequence. First check editor_hadlevelpending,
		/// then editor_levelpendingisbinary. For binary data, editor_getlevelpending_size gives the
		/// byte count to allocate before editor_getlevelpendingbinary fills the array.
		/// editor_getlevelpending writes the level into a StringBuilder sized in advance.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern NativeFunc.wbool editor_hadlevelpending();	// Returns if had a level pending to load
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern NativeFunc.wbool editor_levelpendingisbinary();	// Returns if the level pending to load is binary or json
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_getlevelpending(System.Text.StringBuilder out_level_name);	// Gets the level to be loaded
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern Int32 editor_getlevelpending_size();	// Gets the size of the binary file to load
		
		/// <summary>
		/// Worked size: if editor_getlevelpending_size returns 2048, allocate new byte[2048] first.
		/// The array is passed without a length, so a smaller one is overrun.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_getlevelpendingbinary([In, Out] byte[] out_level_data);	// Gets the content fo the buffer
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_clearlevelpending();
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_change_color(float r, float g, float b, float a);	// Changes the clear color
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_grid_visibility(	NativeFunc.wbool show, 
															float r, float g, float b, float a);	// Displays a grid
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_set_selectioncolor(float r, float g, float b, float a);	// Sets a color for the selection rectangle
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_clean_level();	// Removes the current level, but maintains the resources loaded
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_update_level_content([In, Out] byte[] level_content, UInt32 level_size);	// changes the properties of the level (name, etc)
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_level_loaded();	// Indicates that the level has finished to load

		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_entity_changezorder(	[MarshalAs(UnmanagedType.LPStr)]string entity_id,
																Int32 new_zorder, NativeFunc.GAME_TYPE type);	// Change the zorder of a VOB entity (non tilemap)
		
		/// <summary>
		/// Both outputs come back through pinned arrays: the size as Int32 values and the position
		/// as floats. The caller allocates each of them before the call.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_entity_getrenderbox(	[MarshalAs(UnmanagedType.LPStr)]string entity_id,
																NativeFunc.GAME_TYPE type,
																[In, Out] Int32[] render_box_size,
																[In, Out] float[] render_box_pos);	// Returns a entity render box

		/// <summary>
		/// Volumes are 16-bit here, so values are limited to the Int16 range of -32768 to 32767.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_setsoundvolume(	Int16 music_volume, Int16 sfx_volume);	// Sets the music and sfx volume
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_addsound(	[MarshalAs(UnmanagedType.LPStr)]string sound_id,
														[In, Out] byte[] sound_data, UInt32 sound_data_size,
														[MarshalAs(UnmanagedType.LPStr)]string map_id, Int32 zorder);	// Add a new sound
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_updatesound(	[MarshalAs(UnmanagedType.LPStr)]string sound_id,
													[In, Out] byte[] sound_data, UInt32 sound_data_size);	// Update an existing sound
	
		/// <summary>
		/// Sound and light positions take float coordinates, whereas editor_entity_update_pos takes
		/// Int32 ones.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_updatesoundposition(	[MarshalAs(UnmanagedType.LPStr)]string sound_id,
																	float x, float y);	// Update the sound position
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_removesound(	[MarshalAs(UnmanagedType.LPStr)]string sound_id);	// Remove an sound
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_addlight(	[MarshalAs(UnmanagedType.LPStr)]string light_id,
													[In, Out] byte[] light_data, UInt32 light_data_size,
													[MarshalAs(UnmanagedType.LPStr)]string map_id, Int32 zorder);	// Add a new light
		
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_updatelight(	[MarshalAs(UnmanagedType.LPStr)]string light_id,
													[In, Out] byte[] light_data, UInt32 light_data_size);	// Update an existing light
	
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_updatelightposition(	[MarshalAs(UnmanagedType.LPStr)]string light_id,
																	float x, float y);	// Update the light position
		
		/// <summary>
		/// Removal takes only the id. Lights and sounds have their own remove calls, so
		/// editor_removeentity's GAME_TYPE is not needed to remove them.
		/// </summary>
		[DllImport(enginePath, CallingConvention = CallingConvention.Cdecl)]
		public static extern void editor_removelight(	[MarshalAs(UnmanagedType.LPStr)]string light_id);	// Remove an light
	}
}
