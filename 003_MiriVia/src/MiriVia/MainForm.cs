/*
 * Hosts the map editor window. It loads a protobuf-net Level from disk or builds a starter one,
 * and once the form is shown it hands the first map to the OglPanel engine and fills the layer
 * tree. After that, the tree, tool and mode controls forward user choices to the panel and the
 * native engine, the panel's events update the status bar, and closing the form stops the engine.
 * Each tree node keeps its Layer in Tag, which is how selection and visibility changes find the
 * layer to act on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PBInterface;
using ProtoBuf;

namespace MiriVia
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Set once by the constructor; only its first map is used once the form is shown.
        /// </summary>
        Level _level;
        /// <summary>
        /// Both dictionaries live as long as the form and are passed to every AnimationImporter, so
        /// each import dialog works on the same instances.
        /// </summary>
        Dictionary<string, Bitmap> _ref_tilesets = new Dictionary<string, Bitmap>();
        Dictionary<string, Bitmap> _view_tileset = new Dictionary<string, Bitmap>();

        /// <summary>
        /// level_path names a Level written by protobuf-net; null opens a new level.
        /// </summary>
        public MainForm(string level_path)
        {
            InitializeComponent();
            // The sorter is set before any node is added, so nodes added in Shown and by later
            // imports are placed by CalqueComparer, not by insertion order.
            treeCalques.TreeViewNodeSorter = new CalqueComparer();

            if (level_path != null)
            {
                // The stream is closed right after reading; a missing or unreadable file throws
                // out of the constructor.
                using (FileStream fs = File.OpenRead(level_path))
                    _level = Serializer.Deserialize<Level>(fs);
            }
            else
            {
                _level = NewLevel();
            }
        }

        /// <summary>
        /// Un niveau avec une petite carte : un calque de tiles, un calque de collisions et un calque
        /// d'objets.
        /// </summary>
        static Level NewLevel()
        {
            Map oMap = new Map() { map_id = "carte1", col_count = 20, row_count = 15, tileset_id = "" };
            oMap.editor_player_pos = new Wvector() { X = 0, Y = 0 };
            oMap.editor_pos = new Wvector() { X = 0, Y = 0 };
            // Every cell of the 20 x 15 grid needs an entry, so collisions_array starts with 300
            // zeros; tile_array below keeps the same one-entry-per-cell rule.
            oMap.collisions_array.AddRange(new int[oMap.col_count * oMap.row_count]);

            Layer oTiles = new Layer() { layer_id = "calque1", type = (int)LayerType.TILE, order = 0, editor_order = 0, visible = true, opacity = 1.0f, parallax_x = 1.0f, parallax_y = 1.0f };
            oTiles.tile_array.AddRange(Enumerable.Repeat(-1, oMap.col_count * oMap.row_count));
            oMap.layer_array.Add(oTiles);
            oMap.layer_array.Add(new Layer() { layer_id = "collisions", type = (int)LayerType.COLLISIONS, order = 1, editor_order = 1, visible = true });
            oMap.layer_array.Add(new Layer() { layer_id = "objets", type = (int)LayerType.ENTITY, order = 2, editor_order = 2, visible = true });

            Level oLevel = new Level() { level_id = "niveau1", tile_size = Properties.Settings.Default.TILE_SIZE };
            oLevel.map_array.Add(oMap);
            return oLevel;
        }

        /// <summary>
        /// The engine is started and given the tilemap before the panel's current map and layer are
        /// set. Find leaves CurrentLayer null when the map has no TILE layer.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            Map oMap = _level.map_array[0];
            oglPanel.StartEngine(oMap.editor_player_pos.X, oMap.editor_player_pos.Y, oMap.editor_pos.X, oMap.editor_pos.Y);
            oglPanel.CreateTilemap(oMap);
            oglPanel.CurrentMap = oMap;
            oglPanel.CurrentLayer = oMap.layer_array.Find(p => p.type == (int)LayerType.TILE);
            oglPanel.ref_history = new StackHistory();

            foreach (Layer oLayer in oMap.layer_array)
                treeCalques.Nodes.Add(new TreeNode(oLayer.layer_id) { Tag = oLayer, Checked = oLayer.visible });
            // Selecting the node raises AfterSelect, which sets CurrentLayer to the same layer.
            // FirstOrDefault leaves nothing selected when no node holds it.
            treeCalques.SelectedNode = treeCalques.Nodes.Cast<TreeNode>().FirstOrDefault(p => p.Tag == oglPanel.CurrentLayer);
            // Going from no selection to index 0 raises SelectedIndexChanged, so the handlers
            // below set the Pencil tool and Editor mode.
            cmbOutil.SelectedIndex = 0;
            cmbMode.SelectedIndex = 0;
        }

        private void treeCalques_AfterCheck(object sender, TreeViewEventArgs e)
        {
            oglPanel.ChangeLayerVisibility(e.Node.Checked ? NativeFunc.wbool.wtrue : NativeFunc.wbool.wfalse, (Layer)e.Node.Tag);
        }

        private void treeCalques_AfterSelect(object sender, TreeViewEventArgs e)
        {
            oglPanel.CurrentLayer = (Layer)e.Node.Tag;
        }

        private void cmbOutil_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any index other than 0 selects FloodFill.
            oglPanel.ToolSelected = cmbOutil.SelectedIndex == 0 ? Tools.Pencil : Tools.FloodFill;
        }

        private void cmbMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // current_mode is static, so every OglPanel shares it. The native engine is told as
            // well, with wtrue meaning Play.
            OglPanel.current_mode = cmbMode.SelectedIndex == 0 ? GlobalMode.Editor : GlobalMode.Play;
            NativeFunc.editor_change_mode(OglPanel.current_mode == GlobalMode.Play ? NativeFunc.wbool.wtrue : NativeFunc.wbool.wfalse);
        }

        /// <summary>
        /// A new layer comes back in the dialog's Tag; null means an existing layer was updated in
        /// place. The dialog has already handed the layer to the engine.
        /// </summary>
        private void menuImporterFond_Click(object sender, EventArgs e)
        {
            Map oMap = oglPanel.CurrentMap;
            using (AnimationImporter importer = new AnimationImporter(oMap.layer_array, oMap, _ref_tilesets, _view_tileset))
            {
                // If the dialog is cancelled, or its Tag is not a Layer, the map and tree are left
                // as they are here.
                if (importer.ShowDialog(this) == DialogResult.OK && importer.Tag is Layer)
                {
                    Layer oLayer = (Layer)importer.Tag;
                    oMap.layer_array.Add(oLayer);
                    treeCalques.Nodes.Add(new TreeNode(oLayer.layer_id) { Tag = oLayer, Checked = oLayer.visible });
                }
            }
        }

        private void oglPanel_OnSelectedTileChanged()
        {
            // Only the first entry of TileSelected is shown.
            lblTile.Text = "Tile : " + oglPanel.TileSelected[0];
        }

        private void oglPanel_OnPositionTileChanged(int newPos)
        {
            lblPosition.Text = "Position : " + newPos;
        }

        private void oglPanel_OnSelectedItemChanged(string id, NativeFunc.GAME_TYPE? type)
        {
            lblObjet.Text = type == null ? "Objet : aucun" : string.Format("Objet : {0} ({1})", id, type);
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            oglPanel.StopOgl();
        }
    }
}
