/*
 * Embeds the map editor's rendering surface in a WinForms panel and turns mouse input into
 * NativeFunc calls; the engine behind those calls draws the map and holds the tile, collision and
 * object data. StartEngine has to run first, because the static _init flag it sets gates painting,
 * resizing and every mouse handler. Each mouse position is converted to a tile cell and a world
 * position from the engine's scroll offsets, zoomFactor and the TILE_SIZE setting, with y counted
 * up from the bottom of the panel. Left clicks paint, flood-fill or select objects depending on
 * the current layer and tool, and tile edits are pushed onto the shared StackHistory. Right clicks
 * and right drags pick the brush, and events report picked tiles, clicked cells and selected
 * objects to the host.
 */
using ProtoBuf;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;


namespace MiriVia
{
    public class OglPanel : Panel
    {
        /// <summary>
        /// Raised after a right click on a tile layer has copied the tile under the cursor into
        /// TileSelected[0].
        /// </summary>
        public delegate void SelectedTileChanged();
        /// <summary>
        /// newPos is the clicked cell's row-major index, row times column count plus column, where
        /// row 0 is the bottom row of the panel.
        /// </summary>
        public delegate void PositionTileChanged(int newPos);
        /// <summary>
        /// type is null when an empty or single selection matched no entity, trigger, text, sound or
        /// light on the current layer. The id is empty in that case.
        /// </summary>
        public delegate void SelectedItemChanged(string id, NativeFunc.GAME_TYPE? type);

        public event SelectedTileChanged OnSelectedTileChanged;
        /// <summary>
        /// Fires only for left clicks in Editor mode inside the map bounds. It is raised before any
        /// layer-specific editing, so it fires on every layer type, including entity layers.
        /// </summary>
        public event PositionTileChanged OnPositionTileChanged;
        public event SelectedItemChanged OnSelectedItemChanged;

        /// <summary>
        /// Scale from panel pixels to world units, used by every coordinate conversion in this
        /// class. Assigning it does not call editor_setzoom; only StartEngine passes the zoom to
        /// the engine.
        /// </summary>
        public float ZoomFactor
        {
            get { return zoomFactor; }
            set { zoomFactor = value; }
        }

        /// <summary>
        /// Set from the last map passed to CreateTilemap; together with RowCount it bounds the
        /// click checks and the flood fill.
        /// </summary>
        public int ColCount
        {
            get { return _ColCount; }
            set { _ColCount = value; }
        }
        public int RowCount
        {
            get { return _RowCount; }
            set { _RowCount = value; }
        }

        public PBInterface.Layer CurrentLayer
        {
            get { return currentLayer; }
            set { currentLayer = value; }
        }

        public PBInterface.Map CurrentMap
        {
            get { return currentMap; }
            set { currentMap = value; }
        }

        /// <summary>
        /// Must be assigned before any tile-layer pencil or flood-fill click, since those clicks
        /// push entries onto it.
        /// </summary>
        public StackHistory ref_history
        {
            set { _ref_history = value; }
        }

        /// <summary>
        /// A length of 1 means a single-tile brush. A longer array is a block copied by a right
        /// drag, and the next pencil click stamps the whole block.
        /// </summary>
        public int[] TileSelected
        {
            get { return _tileSelected; }
            set { _tileSelected = value; }
        }

        public Tools ToolSelected
        {
            get { return _toolSelected; }
            set { _toolSelected = value; }
        }

        /// <summary>
        /// Value written by the collision pencil and flood fill; a right click on a collision cell
        /// replaces it with that cell's value.
        /// </summary>
        public NativeFunc.Collisions_Values CurrentCollisionVal
        {
            get { return currentCollisionVal; }
            set { currentCollisionVal = value; }
        }

        /// <summary>
        /// Static, so every instance shares it: once one panel has started the engine, StartEngine
        /// does nothing on any panel, and all panels paint, resize and react to the mouse.
        /// </summary>
        public static bool _init = false;
        private float zoomFactor = 0.5f;
        private int _ColCount;
        private int _RowCount;
        private PBInterface.Layer currentLayer;
        private PBInterface.Map currentMap;
        private StackHistory _ref_history;
        /// <summary>
        /// Starts as a single-tile brush holding tile 0.
        /// </summary>
        private int[] _tileSelected = new int[1];
        public Tools _toolSelected;
        /// <summary>
        /// Set at the end of OnMouseDown and cleared in OnMouseUp. _mouseDrag turns true only when
        /// the mouse moves while a button is held.
        /// </summary>
        private bool _mouseDowned = false;
        private bool _mouseDrag = false;
        /// <summary>
        /// Static and shared by all panels. Editor mode edits the layer directly; Entity mode
        /// forwards clicks and the target position to the engine.
        /// </summary>
        public static GlobalMode current_mode = GlobalMode.Editor;
        private NativeFunc.Collisions_Values currentCollisionVal = NativeFunc.Collisions_Values.COLLISION;


       

        /// <summary>
        /// With UserPaint, AllPaintingInWmPaint and Opaque set, WinForms paints no background of
        /// its own. OnPaint then hands the whole frame to the engine, which draws straight into the
        /// control's handle.
        /// </summary>
        public OglPanel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, false);
            SetStyle(ControlStyles.Opaque, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// Starts the engine on this panel's handle and size, using the start positions and paths
        /// from settings. It then registers two built-in icons and applies the colour, grid, debug,
        /// sound and lighting settings. Only the first call in the process does anything.
        /// </summary>
        public void StartEngine(int player_start_x, int player_start_y, int startX, int startY)
        {
            if (!_init)
            {

                NativeFunc.editor_start_engine(Handle, Width, Height, player_start_x, player_start_y, startX, startY, Properties.Settings.Default.assets_path, Properties.Settings.Default.gamedll_path, Properties.Settings.Default.font, Properties.Settings.Default.light_prog, Properties.Settings.Default.shadow_prog, Properties.Settings.Default.mask_prog, Properties.Settings.Default.raw_assets_path);
                NativeFunc.editor_set_tilesize(Properties.Settings.Default.TILE_SIZE);
                // Each icon is decoded from its embedded bitmap resource and added under its file
                // name only when the engine reports no resource by that name, so a resource the
                // engine already has is left alone.
                if (NativeFunc.editor_resx_exist("sound_high_icon_32.png") == NativeFunc.wbool.wfalse)
                {
                    byte[] tex_content = BitmapUtilities.GetBitmapContent(Properties.Resources.sound_high_icon_32);
                    NativeFunc.editor_addtextureresx("sound_high_icon_32.png", 32, 32, tex_content, (uint)tex_content.Length);
                }

                if (NativeFunc.editor_resx_exist("lightbulb_icon_32.png") == NativeFunc.wbool.wfalse)
                {
                    byte[] tex_content = BitmapUtilities.GetBitmapContent(Properties.Resources.lightbulb_icon_32);
                    NativeFunc.editor_addtextureresx("lightbulb_icon_32.png", 32, 32, tex_content, (uint)tex_content.Length);
                }
                // Set before the remaining styling calls. From this point on, the paint, resize
                // and mouse handlers start talking to the engine.
                _init = true;
                NativeFunc.editor_setzoom(Width, Height, zoomFactor);
                
                Color background_color = Properties.Settings.Default.background_color;
                // Colour channels are scaled from 0–255 bytes to 0–1 floats; for example, R = 128
                // becomes about 0.502.
                NativeFunc.editor_change_color(((float)background_color.R / 255), ((float)Properties.Settings.Default.background_color.G / 255), ((float)Properties.Settings.Default.background_color.B / 255), ((float)Properties.Settings.Default.background_color.A / 255));
                NativeFunc.editor_grid_visibility(Properties.Settings.Default.show_grid ? NativeFunc.wbool.wtrue : NativeFunc.wbool.wfalse, ((float)Properties.Settings.Default.grid_color.R / 255), ((float)Properties.Settings.Default.grid_color.G / 255), ((float)Properties.Settings.Default.grid_color.B / 255), ((float)Properties.Settings.Default.grid_color.A / 255));
                Color color_selection = Properties.Settings.Default.selector_color;
                NativeFunc.editor_set_selectioncolor(((float)color_selection.R / 255), ((float)Properties.Settings.Default.selector_color.G / 255), ((float)Properties.Settings.Default.selector_color.B / 255), ((float)Properties.Settings.Default.selector_color.A / 255));
                Color color_curor = Properties.Settings.Default.cursor_color;
                // The cursor alpha is fixed at 0.5 and the FPS colour alpha at 1.0, whatever alpha
                // those colour settings hold.
                NativeFunc.editor_setcursor_color(((float)color_curor.R / 255), ((float)Properties.Settings.Default.cursor_color.G / 255), ((float)Properties.Settings.Default.cursor_color.B / 255), 0.5f);
                Color color_FPS = Properties.Settings.Default.colorFPS;
                NativeFunc.editor_setfps_color(((float)color_FPS.R / 255), ((float)Properties.Settings.Default.colorFPS.G / 255), ((float)Properties.Settings.Default.colorFPS.B / 255), 1.0f);
                NativeFunc.editor_draw_debug_collisions(Properties.Settings.Default.draw_debug_collisions ? NativeFunc.wbool.wtrue : NativeFunc.wbool.wfalse);
                NativeFunc.editor_setsoundvolume(Properties.Settings.Default.music_volume, Properties.Settings.Default.sfx_volume);
                Color color_ambient = Properties.Settings.Default.ambient_color;
                // Ambient alpha comes from the separate ambient_alpha setting, not from
                // ambient_color's own alpha, and is scaled the same way.
                NativeFunc.editor_set_ambientcolor(((float)color_ambient.R / 255), ((float)Properties.Settings.Default.ambient_color.G / 255), ((float)Properties.Settings.Default.ambient_color.B / 255), ((float)Properties.Settings.Default.ambient_alpha / 255));
                NativeFunc.editor_setenable_lighting(Properties.Settings.Default.enable_lighting ? NativeFunc.wbool.wtrue : NativeFunc.wbool.wfalse);

            }

        }

        /// <summary>
        /// Lets other code report a selection through the same event that entity clicks raise. Here
        /// the type is always non-null.
        /// </summary>
        public void RaiseSelectItemChangedEvent(String id, NativeFunc.GAME_TYPE type)
        {
            if (OnSelectedItemChanged != null)
            {
                OnSelectedItemChanged(id, type);
            }
        }

        /// <summary>
        /// Records the map's dimensions for the bounds checks and the flood fill, then serializes
        /// the whole map with protobuf-net and hands the bytes to the engine to build its tilemap.
        /// </summary>
        public void CreateTilemap(PBInterface.Map oMap)
        {
            Invalidate();
            _RowCount = oMap.row_count;
            _ColCount = oMap.col_count;
            MemoryStream m = new MemoryStream();
            m.Position = 0;
            Serializer.Serialize(m, oMap);
            m.Position = 0;
            // ToArray copies the stream's whole content whatever the position, so the result is
            // the complete serialized map.
            byte[] result = m.ToArray();
            m.Close();
            // TILE_SIZE is used for both tile width and height, so tiles are square.
            NativeFunc.editor_create_tilemap(Properties.Settings.Default.TILE_SIZE, Properties.Settings.Default.TILE_SIZE, result, (uint)result.Length);
        }

        public void CleanTilemap()
        {
            NativeFunc.editor_clean_tilemap();
        }

        public int[] GetTilemapArray()
        {
            return GetTilemapArray(currentLayer, currentMap);
        }

        /// <summary>
        /// Allocates one int per map cell, row_count times col_count, and lets the engine fill it.
        /// Collision layers are read through the collision call, which takes only the map id; other
        /// layers are read by layer id.
        /// </summary>
        public int[]  GetTilemapArray(PBInterface.Layer oLayer, PBInterface.Map oMap)
        {
            int[] tilemap_array = new int[oMap.row_count * oMap.col_count];
            if (oLayer.type == (int)PBInterface.LayerType.COLLISIONS)
            {
                NativeFunc.editor_getcollisions_array(tilemap_array, oMap.map_id);
            }
            else
            {
                NativeFunc.editor_get_tilearray(tilemap_array, oLayer.layer_id, oMap.map_id);
            }
            return tilemap_array;
        }

        /// <summary>
        /// Writes a full cell array back to the current layer. Collision data is addressed without
        /// a layer id, so only one collision grid is targeted.
        /// </summary>
        public void UpdateTilemap(int[] tilemapArray)
        {
            if (currentLayer.type == (int)PBInterface.LayerType.COLLISIONS)
            {
                NativeFunc.editor_update_collisions_data(tilemapArray);
            }
            else
            {
                NativeFunc.editor_update_tilemap(tilemapArray, currentLayer.layer_id);
            }

        }

        /// <summary>
        /// Same routing as the overload above, but for a given layer rather than the current one.
        /// </summary>
        public void UpdateTilemap(int[] tilemapArray, PBInterface.Layer oLayer)
        {
            if (oLayer.type == (int)PBInterface.LayerType.COLLISIONS)
            {
                NativeFunc.editor_update_collisions_data(tilemapArray);
            }
            else
            {
                NativeFunc.editor_update_tilemap(tilemapArray, oLayer.layer_id);
            }

        }
        public void UpdateTexture()
        {
            NativeFunc.editor_Tilemap_TextureChanged();
        }

        public void StopOgl()
        {
            NativeFunc.editor_shutdown_engine();
        }

        /// <summary>
        /// Stores the flag on the layer object first, so the model and the engine agree. The engine
        /// is then told either per grid, for collision and tile layers, or per object for each
        /// entity, trigger and text on an entity layer.
        /// </summary>
        public void ChangeLayerVisibility(NativeFunc.wbool visible, PBInterface.Layer layer_object)
        {
            layer_object.visible = (visible == NativeFunc.wbool.wtrue);
            if (layer_object.type == (int)PBInterface.LayerType.COLLISIONS)
            {
                NativeFunc.editor_changecollisionsvisibility(visible);
            }
            else if (layer_object.type == (int)PBInterface.LayerType.TILE)
            {
                NativeFunc.editor_changelayer_visibility(visible, layer_object.layer_id);
            }
            else if (layer_object.type == (int)PBInterface.LayerType.ENTITY)
            {
                foreach (PBInterface.entity ent in layer_object.entity_array)
                {
                    NativeFunc.editor_entity_set_visible(ent.entity_id, visible, NativeFunc.GAME_TYPE.GT_ENTITY);
                }
                foreach (PBInterface.trigger trig in layer_object.trigger_array)
                {
                    NativeFunc.editor_entity_set_visible(trig.trigger_id, visible, NativeFunc.GAME_TYPE.GT_TRIGGER);
                }
                foreach (PBInterface.text_object text in layer_object.text_array)
                {
                    NativeFunc.editor_entity_set_visible(text.text_id, visible, NativeFunc.GAME_TYPE.GT_TEXT);
                }
            }
        }

        /// <summary>
        /// Resizes the engine's screen only after startup and only when the res_dynamique setting
        /// is on; otherwise the engine keeps its original size.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            if (_init && Properties.Settings.Default.res_dynamique)
            {
                NativeFunc.editor_resize_screen(Width, Height);
            }

            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Moves the engine cursor to the hovered cell and, in Entity mode or during a button-down
        /// drag in Editor mode, sends the world position as the target. A left-button drag
        /// re-enters OnMouseDown so that painting continues along the path. Every move ends with
        /// Invalidate, which makes OnPaint draw a new frame.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (!_init)
            {
                return;
            }
            if (currentLayer == null)
            {
                return;
            }
            float offsetX = NativeFunc.editor_getscrollX();
            float offsetY = NativeFunc.editor_getscrollY();

            // Example with TILE_SIZE 32, zoom 0.5 and scroll X 40: at e.X = 200 the column is
            // floor((100 − 20) / 32) = 2. At e.X ≤ 0 the column stays 0.
            int tilePosX = 0; int tilePosY = 0;
            if (e.X > 0)
                tilePosX = (int)Math.Floor((e.X * zoomFactor - offsetX * zoomFactor) / Properties.Settings.Default.TILE_SIZE);

            // Panel y grows downward, so it is flipped against Height. Example: Height 600, e.Y
            // 100 and scroll Y 0 give posY 500, and at zoom 0.5 with TILE_SIZE 32 the row is
            // floor(250 / 32) = 7.
            int posY = this.Height - (int)(e.Y + offsetY);
            if (e.Y > 0)
                tilePosY = (int)Math.Floor(((posY) * zoomFactor) / Properties.Settings.Default.TILE_SIZE);

            NativeFunc.wbool multi_tile = NativeFunc.wbool.wfalse;

            // With a single-tile brush, the cursor shows a multi-tile selection preview only while
            // the right button is held on a tile layer. With a block brush, the final flag is set
            // instead.
            if (_tileSelected.Length == 1)
            {
                if (e.Button == MouseButtons.Right && CurrentLayer.type == (int)PBInterface.LayerType.TILE)
                    multi_tile = _mouseDowned ? NativeFunc.wbool.wtrue : NativeFunc.wbool.wfalse;
                NativeFunc.editor_setcursor_pos(tilePosX * Properties.Settings.Default.TILE_SIZE, tilePosY * Properties.Settings.Default.TILE_SIZE, multi_tile, NativeFunc.wbool.wfalse);
            }
            else
            {
                NativeFunc.editor_setcursor_pos(tilePosX * Properties.Settings.Default.TILE_SIZE, tilePosY * Properties.Settings.Default.TILE_SIZE, NativeFunc.wbool.wfalse, NativeFunc.wbool.wtrue);
            }
            int worldposX = 0;
            int worldposY = 0;
            GetWorldPos(e.X, e.Y, out worldposX, out worldposY);

            // In Entity mode the target follows the mouse even when no button is pressed.
            if (current_mode == GlobalMode.Entity)
            {
                NativeFunc.editor_settargetpos(worldposX, worldposY);
            }


            // _mouseDrag is set before OnMouseDown is re-entered, so the re-entered call knows it
            // is part of a drag; for example, it then skips the selection report.
            if (_mouseDowned)
            {
                if (current_mode == GlobalMode.Editor)
                {
                    NativeFunc.editor_settargetpos(worldposX, worldposY);
                }
                _mouseDrag = true;
                if (e.Button == MouseButtons.Left)
                {
                    OnMouseDown(e);
                }
            }
            Invalidate();
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Tells the engine a click ended at this world position. After a right-button drag on a
        /// tile layer, it copies the dragged block into _tileSelected to become the brush.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {

            int worldposX = 0;
            int worldposY = 0;
            GetWorldPos(e.X, e.Y, out worldposX, out worldposY);
            NativeFunc.editor_endclick(worldposX,worldposY, e.Button == MouseButtons.Left ? (int)NativeFunc.WED_MouseButton.WB_LEFT : (int)NativeFunc.WED_MouseButton.WB_RIGHT);
            if (_mouseDrag)
            {
                if (e.Button == MouseButtons.Right && currentLayer.type == (int)PBInterface.LayerType.TILE)
                {
                    // The array is sized from the engine's block count before being filled, so the
                    // length matches the block. A length above 1 switches the next pencil click to
                    // multi-tile stamping.
                    _tileSelected = new int[NativeFunc.editor_get_num_multi_tiles()];
                    NativeFunc.editor_get_multi_tiles(_tileSelected, currentLayer.layer_id);
                }
            }
            // Reset after every release, so the next press starts as a fresh click and not as a
            // drag.
            _mouseDowned = false;
            _mouseDrag = false;
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Uses the same bottom-up conversion as the mouse handlers and returns the row-major cell
        /// index. Coordinates outside the map are not checked, so the index can fall outside the
        /// grid.
        /// </summary>
        public int GetTilePos(int x, int y)
        {
            float offsetX = NativeFunc.editor_getscrollX();
            float offsetY = NativeFunc.editor_getscrollY();

            int tilePosX = 0; int tilePosY = 0;
            if (x > 0)
                tilePosX = (int)Math.Floor((x * zoomFactor - offsetX * zoomFactor) / Properties.Settings.Default.TILE_SIZE);

            int posY = this.Height - (int)(y + offsetY);
            if (y > 0)
                tilePosY = (int)Math.Floor(((posY) * zoomFactor) / Properties.Settings.Default.TILE_SIZE);

            // Multiplies by currentMap.col_count, so currentMap must be set before this is called.
            return tilePosY * currentMap.col_count + tilePosX;
        }

        /// <summary>
        /// Converts panel coordinates to world units. When snap_to_grid is set, it rounds down to
        /// the start of the containing tile instead. Coordinates at or below 0 map to 0 on that
        /// axis.
        /// </summary>
        public void GetWorldPos(int x, int y, out int worldposX, out int worldposY, bool snap_to_grid = false)
        {
            worldposX = 0;
            worldposY = 0;
            float offsetX = NativeFunc.editor_getscrollX();
            float offsetY = NativeFunc.editor_getscrollY();
            if (!snap_to_grid)
            {
                if (x > 0)
                    worldposX = (int)(x * zoomFactor - offsetX * zoomFactor);
            }
            else
            {
                // Snapped example with TILE_SIZE 32: a raw world x of 80 becomes floor(80 / 32) =
                // 2 tiles, and that is multiplied back to 64.
                if (x > 0)
                    worldposX = (int)Math.Floor((x * zoomFactor - offsetX * zoomFactor) / Properties.Settings.Default.TILE_SIZE);

                worldposX = worldposX * Properties.Settings.Default.TILE_SIZE;
            }
            int posY = this.Height - (int)(y + offsetY);
            if (!snap_to_grid)
            {
                if (y > 0)
                    worldposY = (int)((posY) * zoomFactor);
            }
            else
            {
                if (y > 0)
                    worldposY = (int)Math.Floor(((posY) * zoomFactor) / Properties.Settings.Default.TILE_SIZE);

                worldposY = worldposY * Properties.Settings.Default.TILE_SIZE;
            }
        }
        /// <summary>
        /// Handles presses and, through OnMouseMove, left-button drags. It computes both the tile
        /// cell and the unsnapped world position, then acts according to the mode, button, layer
        /// type and tool. It returns early until the engine is started and a layer and map are set.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!_init)
            {
                return;
            }
            if (currentLayer == null || currentMap == null)
            {
                return;
            }

            int tilePosX = 0; int tilePosY = 0; int worldposX = 0; int worldposY = 0;
            float offsetX = NativeFunc.editor_getscrollX();
            float offsetY = NativeFunc.editor_getscrollY();
            if (e.X > 0)
            {
                tilePosX = (int)Math.Floor((e.X * zoomFactor - offsetX * zoomFactor) / Properties.Settings.Default.TILE_SIZE);
                worldposX = (int)(e.X * zoomFactor - offsetX * zoomFactor);
            }
            int posY = this.Height - (int)(e.Y + offsetY);
            if (e.Y > 0)
            {
                tilePosY = (int)Math.Floor((posY * zoomFactor) / Properties.Settings.Default.TILE_SIZE);
                worldposY = (int)(posY * zoomFactor);
            }
            // Row-major index into the layer's cell array, for example row 7 and column 2 on a
            // 50-column map give 352.
            int tileDataArrayPos = tilePosY * _ColCount + tilePosX;
            // Tile, collision, flood and pick actions require an in-bounds cell; entity selection
            // uses world coordinates and runs even when this is true.
            bool fOutOfBounds = tilePosX < 0 || tilePosY < 0 || tilePosX > _ColCount - 1 || tilePosY > _RowCount - 1;

            if (current_mode == GlobalMode.Editor)
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (OnPositionTileChanged != null && !fOutOfBounds)
                    {
                        OnPositionTileChanged(tileDataArrayPos);
                    }

                    if (currentLayer.type == (int)PBInterface.LayerType.COLLISIONS && !fOutOfBounds)
                    {
                        // Collision edits change the engine directly and push no history entry.
                        if (ToolSelected == Tools.Pencil)
                        {
                            NativeFunc.editor_change_collision((int)currentCollisionVal, tileDataArrayPos);
                        }
                        else if (ToolSelected == Tools.FloodFill)
                        {
                            int[] result = new int[1];
                            NativeFunc.editor_getcollision(result, tileDataArrayPos);
                            // The current collision value under the cursor becomes the flood
                            // target, and the fill is restricted to cells holding it.
                            floodTileFill(tilePosY, tilePosX, result[0], (int)currentCollisionVal, currentLayer.layer_id, true);
                        }
                    }
                    else if (currentLayer.type == (int)PBInterface.LayerType.TILE && !fOutOfBounds)
                    {
                        if (ToolSelected == Tools.Pencil)
                        {
                            // Painting happens only while the layer's editor_current_frame is 0;
                            // on any other frame the pencil does nothing.
                            if (currentLayer.editor_current_frame == 0)
                            {
                                if (TileSelected.Length == 1)
                                {
                                    int[] result = new int[1];
                                    NativeFunc.editor_get_tile(result, tileDataArrayPos, currentLayer.layer_id);
                                    // Writing and recording happen only when the cell actually
                                    // changes, so dragging over cells that already hold the tile
                                    // adds no history.
                                    if (result[0] != TileSelected[0])
                                    {
                                        object[] arguments = new object[3] { TileSelected[0], tileDataArrayPos, currentLayer.layer_id };

                                        change_tile_delegate invokeCall_param = new change_tile_delegate(NativeFunc.editor_change_tile);

                                        // The entry holds the call's arguments, the tile that was
                                        // there before, and the engine method to replay, so undo
                                        // and redo can reapply either value. It is pushed before
                                        // the engine write.
                                        HistoryEntry h = new HistoryEntry(arguments, result[0], HistoryAction.SetTile, invokeCall_param);
                                        _ref_history.Push(h);
                                        NativeFunc.editor_change_tile(TileSelected[0], tileDataArrayPos, currentLayer.layer_id);
                                    }
                                }
                                else
                                {
                                    // Stamps the whole block with the click cell as its anchor.
                                    // The previous tiles and the engine's selection rectangle are
                                    // recorded first so that the entry can restore them.
                                    int num_multitiles = NativeFunc.editor_get_num_multi_tiles();
                                    int[] current_tiles = new int[num_multitiles];
                                    NativeFunc.editor_get_multi_tiles(current_tiles, currentLayer.layer_id);
                                    int[] select_rectangle = new int[4];
                                    NativeFunc.editor_get_select_rectangle(select_rectangle);
                                    // The argument array keeps a reference to the block array.
                                    // Reassigning _tileSelected a few lines below creates a new
                                    // array, so the entry still holds the stamped block.
                                    object[] arguments = new object[4] { _tileSelected, tileDataArrayPos, select_rectangle, currentLayer.layer_id };
                                    change_multi_tile_delegate invokeCall_param = new change_multi_tile_delegate(NativeFunc.editor_change_multi_tile2);
                                    HistoryEntry h = new HistoryEntry(arguments, current_tiles, HistoryAction.SetMultiTile, invokeCall_param);
                                    _ref_history.Push(h);
                                    NativeFunc.editor_change_multi_tile(_tileSelected, tileDataArrayPos, currentLayer.layer_id);
                                    // After one stamp the brush goes back to a single tile, the
                                    // block's first one, and the cursor drops its multi-tile preview.
                                    _tileSelected = new int[1] { _tileSelected[0] };
                                    NativeFunc.editor_setcursor_pos(tilePosX * Properties.Settings.Default.TILE_SIZE, tilePosY * Properties.Settings.Default.TILE_SIZE, NativeFunc.wbool.wfalse, NativeFunc.wbool.wfalse);
                                }
                            }
                        }
                        else if (ToolSelected == Tools.FloodFill)
                        {
                            // The tile under the click is the flood target. The fill writes to the
                            // engine as it goes and returns the filled indices, which the history
                            // entry keeps alongside the old tile value.
                            int[] targetTileArray = new int[1];
                            NativeFunc.editor_get_tile(targetTileArray, tileDataArrayPos, currentLayer.layer_id);
                            int[] tilePosArray = floodTileFill(tilePosY, tilePosX, targetTileArray[0], TileSelected[0], currentLayer.layer_id);

                            object[] arguments = new object[3] { TileSelected, tilePosArray, currentLayer.layer_id };

                            change_tile_delegate invokeCall_param = new change_tile_delegate(NativeFunc.editor_change_tile);

                            HistoryEntry h = new HistoryEntry(arguments, targetTileArray[0], HistoryAction.FloodTile, invokeCall_param);
                            _ref_history.Push(h);
                        }
                    }
                    else if (currentLayer.type == (int)PBInterface.LayerType.ENTITY)
                    {
                        if (ToolSelected == Tools.Pencil)
                        {
                            string obj_id = string.Empty;
                            NativeFunc.GAME_TYPE? obj_type = null;
                            NativeFunc.wbool multiselect = NativeFunc.wbool.wfalse;
                            // Holding Ctrl asks the engine to add to its selection instead of
                            // replacing it, and also stops the unselect below.
                            if (ModifierKeys.HasFlag(Keys.Control))
                                multiselect = NativeFunc.wbool.wtrue;
                            NativeFunc.editor_selectentity_pos(worldposX, worldposY, currentLayer.order, multiselect);
                           
                            // Selection is reported only on a click, not on a drag, and only when
                            // one object or none is selected; none reports an empty id. The engine
                            // id is looked up in each collection of the current layer, and a later
                            // match overrides an earlier one.
                            if (!_mouseDrag && NativeFunc.editor_get_num_selection() <= 1)
                            {
                                // A buffer of capacity 1000 that receives the engine's id for
                                // selection slot 0.
                                System.Text.StringBuilder entity_id_buffer = new System.Text.StringBuilder(1000);
                                NativeFunc.editor_entity_get_selection(entity_id_buffer, 0);
                                PBInterface.entity obj_entity = CurrentLayer.entity_array.Find(p => p.entity_id == entity_id_buffer.ToString());
                                if (obj_entity != null)
                                {
                                    obj_id = obj_entity.entity_id;
                                    obj_type = NativeFunc.GAME_TYPE.GT_ENTITY;
                                }
                                PBInterface.trigger obj_trigger = CurrentLayer.trigger_array.Find(p => p.trigger_id == entity_id_buffer.ToString());
                                if (obj_trigger != null)
                                {
                                    obj_id = obj_trigger.trigger_id;
                                    obj_type = NativeFunc.GAME_TYPE.GT_TRIGGER;
                                }
                                PBInterface.text_object obj_text = CurrentLayer.text_array.Find(p => p.text_id == entity_id_buffer.ToString());
                                if (obj_text != null)
                                {
                                    obj_id = obj_text.text_id;
                                    obj_type = NativeFunc.GAME_TYPE.GT_TEXT;
                                }
                                PBInterface.SoundSource obj_sound = CurrentLayer.sound_array.Find(p => p.sound_id == entity_id_buffer.ToString());
                                if (obj_sound != null)
                                {
                                    obj_id = obj_sound.sound_id;
                                    obj_type = NativeFunc.GAME_TYPE.GT_SOUND;
                                }
                                PBInterface.LightSource obj_light = CurrentLayer.light_array.Find(p => p.light_id == entity_id_buffer.ToString());
                                if (obj_light != null)
                                {
                                    obj_id = obj_light.light_id;
                                    obj_type = NativeFunc.GAME_TYPE.GT_LIGHT;
                                }
                                // A click that hits no known object, without Ctrl, clears the
                                // engine's selection so that it agrees with the empty id reported
                                // next.
                                if ((obj_entity == null && obj_trigger == null && obj_text == null && obj_sound == null && obj_light == null) && !ModifierKeys.HasFlag(Keys.Control))
                                {
                                    NativeFunc.editor_entity_unselect();
                                }

                                if (OnSelectedItemChanged != null)
                                {
                                    OnSelectedItemChanged(obj_id, obj_type);
                                }

                            }
                        }
                    }
                }
                else if (e.Button == MouseButtons.Right)
                {
                    // A right click picks the brush: the cursor preview is reset, the brush
                    // shrinks back to one tile, and the value under the cursor is read from the
                    // collision grid or the tile layer. Out of bounds, the brush ends as tile 0
                    // and no event fires.
                    NativeFunc.editor_setcursor_pos(tilePosX * Properties.Settings.Default.TILE_SIZE, tilePosY * Properties.Settings.Default.TILE_SIZE, NativeFunc.wbool.wfalse, NativeFunc.wbool.wfalse);
                    _tileSelected = new int[1];
                    int[] result = new int[1];
                    if (currentLayer.type == (int)PBInterface.LayerType.COLLISIONS && !fOutOfBounds)
                    {
                        NativeFunc.editor_getcollision(result, tileDataArrayPos);
                    }
                    else if (currentLayer.type == (int)PBInterface.LayerType.TILE && !fOutOfBounds)
                    {
                        NativeFunc.editor_get_tile(result, tileDataArrayPos, currentLayer.layer_id);
                    }
                    if (currentLayer.type == (int)PBInterface.LayerType.COLLISIONS && !fOutOfBounds)
                    {
                        // The collision code is turned into its string form and parsed, so the
                        // enum member with that numeric value becomes the new collision brush.
                        currentCollisionVal = (NativeFunc.Collisions_Values)Enum.Parse(typeof(NativeFunc.Collisions_Values), result[0].ToString());
                    }
                    else if (currentLayer.type == (int)PBInterface.LayerType.TILE && !fOutOfBounds)
                    {
                        // _tileSelected was just replaced by a new one-element array, so this
                        // fills the new single-tile brush.
                        TileSelected[0] = result[0];
                        if (OnSelectedTileChanged != null)
                        {
                            OnSelectedTileChanged();
                        }
                    }
                }
            }
            else if (current_mode == GlobalMode.Entity && ! _mouseDowned)
            {
                // In Entity mode, only the first press is forwarded. Drags re-enter this method
                // with _mouseDowned already true, so the engine receives one click per press.
                NativeFunc.editor_click(worldposX, worldposY, e.Button == MouseButtons.Left ? (int)NativeFunc.WED_MouseButton.WB_LEFT : (int)NativeFunc.WED_MouseButton.WB_RIGHT);
            }
            // Set last, so the Entity-mode check above sees the state from before this press.
            _mouseDowned = true;
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Scanline flood fill over a tile layer, or over the collision grid when collision_layer
        /// is true. It replaces the connected region of cells equal to targetTile, counting edges
        /// only, with replacementTile. Cells are written to the engine as they are found, and the
        /// method returns their row-major indices in fill order. rowpos uses the same bottom-up
        /// rows as the mouse handlers.
        /// </summary>
        public int[] floodTileFill(int rowpos, int colpos, int targetTile, int replacementTile, string layer, bool collision_layer = false)
        {
            int width = _ColCount;
            int height = _RowCount;
            int target = targetTile;
            int replacement = replacementTile;
            int[] point = new int[2] { rowpos, colpos };
            List<int> posFilled = new List<int>();
            // When target equals replacement, nothing is filled and an empty array is returned.
            // This check is required: filled cells would still match the target, and the scan
            // would revisit them without end.
            if (target == replacement)
                return posFilled.ToArray();

            Queue<int[]> queue = new Queue<int[]>();

            do
            {
                var y = point[0];
                var x = point[1];
                var n = new int[1];
                var c = new int[1];
                if (collision_layer)
                    NativeFunc.editor_getcollision(n, y * _ColCount + (x - 1));
                else
                    NativeFunc.editor_get_tile(n, y * _ColCount + (x - 1), layer);

                // Walks left from the seed while the cell to the left still matches. Example: a
                // row of target cells starting at column 0 and a seed at column 2 gives x = 2,
                // then 1, then 0, where x > 0 fails and the walk stops.
                while (x > 0 && n[0] == target)
                {
                    --x;
                    if (collision_layer)
                        NativeFunc.editor_getcollision(n, y * _ColCount + (x - 1));
                    else
                        NativeFunc.editor_get_tile(n, y * _ColCount + (x - 1), layer);
                }

                bool spanAbove = false;
                bool spanBelow = false;

                if (collision_layer)
                    NativeFunc.editor_getcollision(n, y * _ColCount + x);
                else
                    NativeFunc.editor_get_tile(n, y * _ColCount + x, layer);

                // Sweeps right from the leftmost match, replacing and recording each matching cell
                // until a non-matching cell or the right edge is reached. Cells already replaced
                // no longer match, so a seed whose run was filled in the meantime fills nothing.
                while (x < width && n[0] == target)
                {
                    if (collision_layer)
                        NativeFunc.editor_change_collision(replacementTile, y * _ColCount + x);
                    else
                        NativeFunc.editor_change_tile(replacementTile, y * _ColCount + x, layer);
                    posFilled.Add(y * _ColCount + x);

                    if (collision_layer)
                    {
                        NativeFunc.editor_getcollision(n, (y - 1) * _ColCount + x);
                        NativeFunc.editor_getcollision(c, (y + 1) * _ColCount + x);
                    }
                    else
                    {
                        NativeFunc.editor_get_tile(n, (y - 1) * _ColCount + x, layer);
                        NativeFunc.editor_get_tile(c, (y + 1) * _ColCount + x, layer);
                    }

                    // spanAbove and spanBelow give one queued seed per run of matching cells in
                    // the neighbouring row. For example, if the row above reads T T X T over the
                    // span, seeds are queued at the first T and at the last T.
                    if (!spanAbove && y > 0 && n[0] == target)
                    {
                        queue.Enqueue(new int[2] { y - 1, x });
                        spanAbove = true;
                    }

                    else if (spanAbove && y > 0 && n[0] != target)
                    {
                        spanAbove = false;
                    }
                    if (!spanBelow && y < height - 1 && c[0] == target)
                    {
                        queue.Enqueue(new int[2] { y + 1, x });
                        spanBelow = true;
                    }
                    else if (spanBelow && y < height - 1 && c[0] != target)
                    {
                        spanBelow = false;
                    }

                    ++x;

                    if (collision_layer)
                        NativeFunc.editor_getcollision(n, y * _ColCount + x);
                    else
                        NativeFunc.editor_get_tile(n, y * _ColCount + x, layer);
                }

                // The fill ends when no seeds remain; each dequeued seed then starts its own left
                // walk and right sweep.
                if (queue.Count <= 0)
                    break;

                point = queue.Dequeue();

            } while (point != null);

            return posFilled.ToArray();
        }


        /// <summary>
        /// Frames are drawn only after the engine has started; before that, nothing is painted at
        /// all, because the panel is opaque.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (_init)
                NativeFunc.editor_draw_frame();
        }

        /// <summary>
        /// Left empty on purpose, so WinForms never erases the panel between engine frames.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

    }
}
