/*
 * Imports a multi-frame picture, read through GaleReader, into one tile layer of the map as a
 * shared set of unique tiles plus one tile index per map cell for each frame. The constructor
 * keeps references to the editor's layer list, the map and two tileset dictionaries.
 * btn_import_Click then does the following in one pass: it cuts every frame into TILE_SIZE
 * squares, hashes each square so that identical squares share one tile index, and builds a cell
 * array for each frame. It then writes the tiles as a PNG tileset, uploads it natively, stores
 * frame 0 in the layer's tile_array and each later frame as changes from the frame before, and
 * sends the layer to the native editor serialized with protobuf. btnBrowse_Click only fills the
 * path box that the import reads.
 */
using System;
using System.IO;
using System.Windows.Forms;
using PBInterface;
using System.Collections.Generic;
using MiriVia.Properties;
using ProtoBuf;
using System.Linq;
using System.Drawing;
using System.Security.Cryptography;
using System.Globalization;

namespace MiriVia
{
    public partial class AnimationImporter : Form
    {
        /// <summary>
        /// The editor's layer list, held by reference. The import looks a layer up in it by name,
        /// and its counts set the order values of a new layer.
        /// </summary>
        List<Layer> _layer_list_ref;
        /// <summary>
        /// Supplies col_count and row_count, which set the number of cells in every imported frame
        /// and the width at which cell positions wrap.
        /// </summary>
        Map ref_map;
        /// <summary>
        /// Both tileset dictionaries are keyed by tileset path. The import stores the new tileset
        /// image in each of them under its PNG path.
        /// </summary>
        Dictionary<string, Bitmap> _ref_tilesets;
        Dictionary<string, Bitmap> _view_tileset;

        /// <summary>
        /// The combo box lists only tile layers, but any typed name is accepted, and an unknown
        /// name creates a new layer.
        /// </summary>
        public AnimationImporter(List<Layer> layer_list, Map oMap, Dictionary<string, Bitmap> ref_tilesets, Dictionary<string, Bitmap> view_tilesets)
        {
            InitializeComponent();

            //intialiser la combobox calques
            this.cmb_calques.Items.AddRange(layer_list.FindAll(p => p.type == (int)LayerType.TILE).ToArray());
            // The items are Layer objects and DisplayMember shows their layer_id. The import
            // matches the box's Text against layer_id, so a name typed by hand works too.
            this.cmb_calques.DisplayMember = "layer_id";
            this.cmbAnchor.SelectedIndex = 0;
            _layer_list_ref = layer_list;
            ref_map = oMap;
            _ref_tilesets = ref_tilesets;
            _view_tileset = view_tilesets;
        }

        /// <summary>
        /// Only the chosen path is kept here. The file is opened when the import runs.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (openTileSet.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtTileset.Text = openTileSet.FileName;
            }
        }

        private void btn_import_Click(object sender, EventArgs e)
        {
            //traitement
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // DialogResult was set to Cancel just above, so each early return below ends with
            // Cancel; only the end of a full import sets OK. Find compares layer_id exactly and
            // searches layers of every type, not only the tile layers shown in the box.
            Layer oLayer = _layer_list_ref.Find(p => p.layer_id == cmb_calques.Text);
            if (oLayer != null)
            {
                if (MessageBox.Show(string.Format("Importer le fond animé sur le calque {0} ? Cela remplacera les tiles existantes de ce calque", oLayer.layer_id), "Importer fond", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
            }
            else
            {
                if (MessageBox.Show(string.Format("Le calque {0} n'existe pas, le créer ?", cmb_calques.Text), "Importer fond", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
            }

            // A MessageBox with only an OK button returns OK, so an empty path always returns
            // here.
            if (string.IsNullOrEmpty(txtTileset.Text) && MessageBox.Show("Aucun fichier à importer !", "Aucun fichier", MessageBoxButtons.OK, MessageBoxIcon.Exclamation) == DialogResult.OK)
            {
                return;
            }
            GaleReader galeReader = new GaleReader();
            galeReader.OpenFile(txtTileset.Text);
            //le fit gal a un collage qui donne forcément une image plus grand que tilemap
            if ((galeReader.GetWidth() / Settings.Default.TILE_SIZE > ref_map.col_count) || ((galeReader.GetHeight() / Settings.Default.TILE_SIZE > ref_map.row_count)))
            {
                // The test uses integer division, so a picture may be larger than the map by less
                // than one tile on each axis. For example, with TILE_SIZE 16 and col_count 10, a
                // width of 175 gives 10 and passes; pixels from 160 on are never read.
                if (MessageBox.Show(string.Format("L'image sélectionnée est trop grande pour être importée augmenter la taille de la tilemap !", Settings.Default.TILE_SIZE), "Taille incorrecte", MessageBoxButtons.OK, MessageBoxIcon.Error) == DialogResult.OK)
                {
                    galeReader.CloseFile();
                    return;
                }
            }

            // Get total Frames count
            var FC = galeReader.GetFrameCount();

            // A single frame is still imported. It only makes the layer non-animated and skips
            // building frame changes.
            bool is_single_img = FC == 1;


            if (FC == 1)
            {
                MessageBox.Show("Une seule frame existante dans le fichier sélectionné, aucune animation ne sera importée", "Aucune animation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // Maps the SHA-256 hex of a tile's bytes to its TileInf, so pixel-identical tiles from
            // any frame share one tile index.
            Dictionary<string, TileInf> template_tiles = new Dictionary<string, TileInf>();

            // One int array per picture frame, in frame order, holding one tile index per map
            // cell.
            List<int[]> frames = new List<int[]>();
            int nb_channel_by_pixel = 4;
            Color colorToBackground = new Color();
            int TransparentColor = galeReader.GetTransparentColor(0, 0);
            bool hasBackground = false;
            if (TransparentColor != -1)
            {
                // GetTransparentColor returns -1 when there is none. Otherwise its six hex digits
                // are split into pairs and taken in order as red, green and blue; for example,
                // 0x00FF00 gives R 0, G 255, B 0, with alpha 255.
                string hex = TransparentColor.ToString("X6");
                colorToBackground = Color.FromArgb(Int32.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber),
                         Int32.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber),
                         Int32.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber));
                hasBackground = true;
            }
            // Pixels of the transparent color are replaced by this value. Its alpha is 0, so
            // background pixels end up fully transparent in the tileset.
            Color emptyColor = Color.FromArgb(0, Color.White);

            // The next tile index to hand out. Indices run 0, 1, 2 in order of first appearance,
            // until the background swap below changes two of them.
            int id = 0;
            // Hash key of the background tile; it stays empty until a tile made only of the
            // transparent color is found.
            string lastKeyBg = string.Empty;
            // Holds the number of map cells, despite its name; every frame array has this length.
            int totalCol = ref_map.row_count * ref_map.col_count;
            // Counts the whole tiles across and up the picture. Partial tiles at the right edge
            // and at the top edge are left out.
            int colCount = (int)Math.Floor((double)galeReader.GetWidth() / Settings.Default.TILE_SIZE);
            int rowCount = (int)Math.Floor((double)galeReader.GetHeight() / Settings.Default.TILE_SIZE);
            // Every frame covers the whole map: row_count * col_count cells, filled left to right
            // from the bottom row up.
            //  Frame Loop
            for (int frameCursor = 0; frameCursor < FC; frameCursor++)
            {
                Bitmap frame_bmp = galeReader.GetFrame(frameCursor);
                // A fresh array for each frame. The cell index is map row * col_count + column,
                // and map row 0 lies at the bottom of the picture.
                var curframe = new int[totalCol];

                // XCursor and YCursor are the pixel offsets of the current cell in the picture;
                // YCursor counts up from the bottom edge.
                int XCursor = 0;
                int YCursor = 0;
                for (int tempCol = 0; tempCol < totalCol; tempCol++)
                {

                    // Map cells beyond the picture's whole tiles are filled without reading
                    // pixels. With duplication on, a cell repeats the tile colCount cells to its
                    // left while still inside the rowCount whole rows, otherwise the cell rowCount
                    // map rows below. With duplication off, it gets the background tile, or 0 if
                    // no background tile has been seen yet.
                    if (XCursor + Settings.Default.TILE_SIZE > galeReader.GetWidth() || YCursor + Settings.Default.TILE_SIZE > galeReader.GetHeight())
                    {
                        // Example with col_count 10 and a picture 4 tiles wide: column 4 copies
                        // column 0 and column 8 copies column 4, so the picture repeats across the
                        // row.
                        if (this.chkDuplicate.Checked)
                        {
                            if (YCursor + Settings.Default.TILE_SIZE <= galeReader.GetHeight())
                                curframe[tempCol] = curframe[tempCol - colCount];
                            else
                                curframe[tempCol] = curframe[tempCol - ref_map.col_count * rowCount];
                        }
                        else
                        {
                            // Before any background tile exists, the cell gets 0, and the
                            // background swap below rewrites 0 cells if a background tile appears
                            // later.
                            if (!string.IsNullOrEmpty(lastKeyBg))
                            {
                                curframe[tempCol] = template_tiles[lastKeyBg].position;
                            }
                            else
                            {
                                curframe[tempCol] = 0;
                            }

                        }

                        // Moves one cell to the right, or wraps to column 0 one tile row up once x
                        // reaches the last map column at (col_count - 1) * TILE_SIZE.
                        if (XCursor < ref_map.col_count * Settings.Default.TILE_SIZE - Settings.Default.TILE_SIZE)
                        {
                            XCursor += Settings.Default.TILE_SIZE;
                        }
                        else
                        {
                            XCursor = 0;
                            YCursor += Settings.Default.TILE_SIZE;
                        }
                        continue;
                    }

                    int SubCursor = 0;
                    // Tile loop
                    byte[] newTile = new byte[Settings.Default.TILE_SIZE * Settings.Default.TILE_SIZE * nb_channel_by_pixel];
                    // Stays true only if a transparent color exists and every pixel of the tile
                    // matches it.
                    bool isBackground = true;
                    for (int x = XCursor; x < (XCursor + Settings.Default.TILE_SIZE); x++)
                    {
                        for (int y = YCursor + Settings.Default.TILE_SIZE - 1; y >= YCursor; y--)
                        {
                            // Flips y to picture row H - 1 - y, so y 0 is the bottom line of the
                            // picture.
                            Color pixel_c = frame_bmp.GetPixel(x, galeReader.GetHeight() - 1 - y);
                            if (hasBackground)
                            {
                                // ToArgb also compares alpha. colorToBackground has alpha 255, so
                                // a pixel matches only if it is opaque and has the same RGB.
                                if (pixel_c.ToArgb() == colorToBackground.ToArgb())
                                {
                                    pixel_c = emptyColor;
                                }
                                else
                                    isBackground = false;
                            }
                            else
                            {
                                isBackground = false;
                            }

                            newTile[SubCursor + 0] = pixel_c.R;
                            newTile[SubCursor + 1] = pixel_c.G;
                            newTile[SubCursor + 2] = pixel_c.B;
                            newTile[SubCursor + 3] = pixel_c.A;
                            SubCursor += nb_channel_by_pixel;
                        }
                    }
                    // The hash is used only as a dictionary key; tiles with equal keys are treated
                    // as equal without comparing their bytes.
                    SHA256Managed sha256 = new SHA256Managed();
                    byte[] hashValue = sha256.ComputeHash(newTile);
                    string convertTile = string.Empty;
                    foreach (byte b in hashValue)
                    {
                        // Two lowercase hex digits per byte, so the key is 64 characters long.
                        convertTile += String.Format("{0:x2}", b);
                    }

                    #region HashArray

                    TileInf matchingTile = null;
                    if (template_tiles.ContainsKey(convertTile))
                    {
                        matchingTile = template_tiles[convertTile];
                    }
                    else
                    {
                        //**** CREATION NOUVELLE TILE

                        matchingTile = new TileInf(newTile, id++);
                        template_tiles.Add(convertTile, matchingTile);
                        // All background pixels become emptyColor, so every background tile has
                        // the same bytes and the same hash; this branch therefore runs at most
                        // once per import.
                        if (isBackground)
                        {
                            lastKeyBg = convertTile;
                            //*** Passe à 0 si c'est le bg
                            int tmpPos = matchingTile.position;
                            // Moves the background tile to index 0. The loop gives tmpPos to the
                            // first entry it finds with position 0. When that entry is the earlier
                            // holder of 0, the two indices swap: if tiles 0 to 3 exist and the
                            // background arrives as 4, it becomes 0 and the old tile 0 becomes 4.
                            matchingTile.position = 0;
                            foreach (TileInf tmp in template_tiles.Values)
                            {
                                if (tmp.position == 0)
                                {
                                    tmp.position = tmpPos;
                                    break;
                                }
                            }
                            // Frames already pushed to the list are rewritten, and so is this
                            // frame: its cells set earlier may hold 0 too.
                            foreach (int[] tmpFrame in frames.Concat(new[] { curframe }))
                            {
                                for (int k = 0; k < tmpFrame.Length; k++)
                                {
                                    if (tmpFrame[k] == 0)
                                        tmpFrame[k] = tmpPos;
                                }
                            }
                        }
                    }
                    curframe[tempCol] = matchingTile.position;

                    // The same cell step as in the filler branch above.
                    if (XCursor < (ref_map.col_count * Settings.Default.TILE_SIZE - Settings.Default.TILE_SIZE))
                    {
                        XCursor += Settings.Default.TILE_SIZE;
                    }
                    else
                    {
                        XCursor = 0;
                        YCursor += Settings.Default.TILE_SIZE;
                    }

                    #endregion
                }
                // curframe is added only after all of its cells are set, which is why the rewrite
                // above visits it separately.
                frames.Add(curframe);
            }
            #region CreateTilesetBitmap

            //************************************************
            //************ZONE CREATION TILESETS***************
            //************************************************

            List<Bitmap> tiles_array = new List<Bitmap>(template_tiles.Count);
            // Positions are unique and run from 0 to count - 1, because ids are distinct and the
            // swap only exchanges values. After sorting, a tile's list index therefore equals its
            // tile index and its slot in the tileset image.
            List<TileInf> myList = new List<TileInf>(template_tiles.Count);
            myList.AddRange(template_tiles.Values.ToArray());
            myList = myList.OrderBy(u => u.position).ToList();
            foreach (TileInf tmp in myList)
            {
                Bitmap curBit = new Bitmap(Settings.Default.TILE_SIZE, Settings.Default.TILE_SIZE);
                int posdep = 0;
                // i is x and j is y, which matches the column-by-column byte order of
                // TileInf.content. The bytes are R, G, B, A, and FromArgb takes alpha first.
                for (int i = 0; i < Settings.Default.TILE_SIZE; i++)
                {
                    for (int j = 0; j < Settings.Default.TILE_SIZE; j++)
                    {
                        Color c = Color.FromArgb(tmp.content[posdep + 3], tmp.content[posdep], tmp.content[posdep + 1], tmp.content[posdep + 2]);
                        posdep += nb_channel_by_pixel;
                        curBit.SetPixel(i, j, c);
                    }
                }
                tiles_array.Add(curBit);
            }

            //**********************************************
            //***********DEBUT ZONE CREATION IMAGE FINALE TILEMAP
            int widthTilemap = 0;
            int heightTilemap = 0;
            // Fewer than NUMCOL_TILES_IMPORT tiles fit in one row; otherwise the tiles go in rows
            // of that many. For example, NUMCOL 8 and 19 tiles give 8 columns and 3 rows, leaving
            // 5 empty slots.
            if (template_tiles.Count < Settings.Default.NUMCOL_TILES_IMPORT)
            {
                widthTilemap = Settings.Default.TILE_SIZE * template_tiles.Count;
                heightTilemap = Settings.Default.TILE_SIZE;
            }
            else
            {
                widthTilemap = Settings.Default.TILE_SIZE * Settings.Default.NUMCOL_TILES_IMPORT;
                heightTilemap =
                    (int)Math.Ceiling((double)template_tiles.Count / Settings.Default.NUMCOL_TILES_IMPORT) *
                    Settings.Default.TILE_SIZE;
            }
            Bitmap finalTilemapImage = null;
            // MergeBitmaps fills slots left to right and then row by row, so slot k holds tile
            // index k. A lone tile is used directly as the whole image.
            if (tiles_array.Count > 1)
            {
                finalTilemapImage = BitmapUtilities.MergeBitmaps(tiles_array.ToArray(), widthTilemap, heightTilemap, Settings.Default.TILE_SIZE, Settings.Default.TILE_SIZE);
                //***********FIN ZONE CREATION IMAGE FINALE TILEMAP
                //************************************************
            }
            else
            {
                finalTilemapImage = tiles_array[0];
            }
            #endregion
            //********************************************
            //**** DEBUT ZONE DE DESSIN TILES CALQUES

            string tilesetFile = Path.Combine(Settings.Default.raw_assets_path, Path.GetFileNameWithoutExtension(txtTileset.Text) + ".png");
            #region Call backend
            bool isnewlayer = false;
            if (oLayer == null)
            {
                oLayer = new Layer();
                // création du calque
                oLayer.destructible = false;
                // A new layer goes after the existing tile layers in draw order and last in editor
                // order.
                oLayer.order = _layer_list_ref.Count(p => p.type == (int)LayerType.TILE);
                oLayer.editor_order = _layer_list_ref.Count;

                oLayer.type = (int)LayerType.TILE;
                oLayer.parallax_x = 1.0f;
                oLayer.parallax_y = 1.0f;
                oLayer.opacity = 1.0f;
                oLayer.layer_id = cmb_calques.Text;
                oLayer.tileset_id = tilesetFile;
                isnewlayer = true;
            }

            // Set for an existing layer too, so the layer points at the new PNG path.
            oLayer.tileset_id = tilesetFile;
            oLayer.animated = !is_single_img;
            //on vide le calque avec cette version cela ne compte pas
            oLayer.tile_array.Clear();
            // Existing tiles and frames are dropped, and the layer is rebuilt from this import
            // only.
            oLayer.frames.Clear();
            int[] firstFrame = frames[0];
            // on créer le calque avec le premier frame
            int calque_size = ref_map.col_count * ref_map.row_count;
            // tile_array holds frame 0 in full; the later frames are stored only as changes.
            oLayer.tile_array.AddRange(frames[0]);

            if ((oLayer.tile_array.Count) != calque_size)
            {

                throw new Exception("Différence entre la taille de la nouvelle couche et la taille de la tilemap");
            }
            //créer les tilset animations
            if (!is_single_img)
            {
                // Each TilemapFrame lists the cells that differ from the frame before it, because
                // firstFrame moves to frames[i] after each pass. Its time_step is the reader's
                // delay for frame i; the delay of frame 0 is not read.
                for (int i = 1; i < frames.Count; i++)
                {
                    TilemapFrame curframeTile = new TilemapFrame();
                    curframeTile.time_step = galeReader.GetFrameDelay(i);
                    for (int j = 0; j < calque_size; j++)
                    {
                        if (firstFrame[j] != frames[i][j])
                        {
                            //Here compare change by tileB with the firstFrame
                            TileInfo uTile = new TileInfo();
                            uTile.index = j;
                            uTile.id_tile = frames[i][j];
                            curframeTile.tile_update.Add(uTile);
                        }
                    }
                    oLayer.frames.Add(curframeTile);
                    firstFrame = frames[i];
                }
            }

            // The texture is registered natively once per file path, and updated when the path is
            // imported again. The byte count is width * height * 4, one byte per RGBA channel.
            if (NativeFunc.editor_resx_exist(tilesetFile) == NativeFunc.wbool.wfalse)
                NativeFunc.editor_addtextureresx(tilesetFile, finalTilemapImage.Width, finalTilemapImage.Height, BitmapUtilities.GetBitmapContent(finalTilemapImage), (uint)(finalTilemapImage.Width * finalTilemapImage.Height * nb_channel_by_pixel));
            else
                NativeFunc.editor_updatetextureresx(tilesetFile, finalTilemapImage.Width, finalTilemapImage.Height, BitmapUtilities.GetBitmapContent(finalTilemapImage), (uint)(finalTilemapImage.Width * finalTilemapImage.Height * nb_channel_by_pixel));
            // The PNG is written from the same pixels that were just uploaded natively.
            finalTilemapImage.Save(tilesetFile);

            // A copy is kept because finalTilemapImage is disposed below. Both dictionaries share
            // this same copy, which replaces the one of an earlier import of the same file.
            Bitmap tmpTile = new Bitmap(finalTilemapImage);
            //Add tilemap to _ref_tilesets
            _ref_tilesets[oLayer.tileset_id] = tmpTile;
            _view_tileset[oLayer.tileset_id] = tmpTile;
            // Disposed only after the native upload, the Save and the copy have all read it.
            finalTilemapImage.Dispose();
            #region Creation Bridge Calque

            // Resetting Position has no effect on ToArray, which copies the whole buffer.
            MemoryStream middleMs = new MemoryStream();
            middleMs.Position = 0;
            ProtoBuf.Serializer.Serialize<PBInterface.Layer>(middleMs, oLayer);
            middleMs.Position = 0;
            byte[] tabLayers = middleMs.ToArray();
            middleMs.Close();
            // A new layer is added natively and handed back through Tag. An existing layer gets
            // both a layer update and a content update with the same bytes, and Tag is set to
            // null.
            if (isnewlayer)
            {
                NativeFunc.editor_addlayer(tabLayers, (uint)tabLayers.Length);
                this.Tag = oLayer;
            }
            else
            {
                NativeFunc.editor_update_layer(tabLayers, (uint)tabLayers.Length);

                NativeFunc.editor_update_layercontent(tabLayers, (uint)tabLayers.Length);
                // on met à jour tout le solveur pour que le calque puisse être visualisé avec animation
                this.Tag = null;
            }

            // Frees the per-tile bitmaps after the merged image has been uploaded and copied.
            foreach (Bitmap oldBmp in tiles_array)
                oldBmp.Dispose();
            tiles_array.Clear();
            // The reader stays open until here because the frame delays are read while the layer
            // frames are built.
            galeReader.CloseFile();
            MessageBox.Show("Import animation terminée !");
            // Only a completed import reaches OK.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            #endregion
            #endregion

        }
    }
}
