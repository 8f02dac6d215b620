using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MiriVia;
using PBInterface;
using ProtoBuf;
using Xunit;

namespace MiriVia.Tests
{
    /// <summary>The window tests share the one engine of the process, so they run one at a time.</summary>
    [CollectionDefinition("Fenêtre", DisableParallelization = true)]
    public class WindowCollection { }

    /// <summary>
    /// The editor's main window started as Program.Main starts it, on a level file written here
    /// (an 8 x 6 map: tile layer "fond", collisions, objects), with mouse events raised on its
    /// real OglPanel and the engine stand-in's lines read back from standard output.
    /// </summary>
    public sealed class EditorSession : IDisposable
    {
        public const int Cols = 8, Rows = 6;
        public readonly Level Level = new Level() { level_id = "niveau", tile_size = 32 };
        public readonly Map Map = new Map() { map_id = "carte", col_count = Cols, row_count = Rows, tileset_id = "", editor_player_pos = new Wvector(), editor_pos = new Wvector() };
        public MainForm Form;
        public OglPanel Panel => Form.oglPanel;
        public readonly StackHistory History = new StackHistory();
        /// <summary>Holds the level file; the importer writes its tileset PNGs here.</summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "editor_" + Guid.NewGuid().ToString("N"));
        string LevelPath => Path.Combine(Folder, "niveau.bin");

        /// <summary>Tile i of "fond" is i % 4, but for a wall of 9 in column 5.</summary>
        public EditorSession()
        {
            var fond = new Layer() { layer_id = "fond", type = (int)LayerType.TILE, order = 0, editor_order = 2, visible = true };
            fond.tile_array.AddRange(Enumerable.Range(0, Cols * Rows).Select(i => i % Cols == 5 ? 9 : i % 4));
            var objets = new Layer() { layer_id = "objets", type = (int)LayerType.ENTITY, order = 1, editor_order = 1, visible = true };
            objets.entity_array.Add(new entity() { entity_id = "porte", script_module = "", script_ctor = "", start_animation = "", tileset = "", editor_tileset = "", animation_file = "", position = new Wvector() { X = 64, Y = 32 }, width = 32, height = 64 });
            objets.trigger_array.Add(new trigger() { trigger_id = "sortie", position = new Wvector() { X = 160, Y = 0 }, width = 64, height = 32, callback_func = "" });
            objets.text_array.Add(new text_object() { text_id = "titre", position = new Wvector() { X = 0, Y = 160 }, width = 96, height = 16, font_name = "", text_content = "", script_ctor = "", script_module = "", text_color = new Wcolor() });
            objets.sound_array.Add(new SoundSource() { sound_id = "vent", snd_file_name = "", position = new Wvector() { X = 192, Y = 128 } });
            Map.layer_array.Add(fond);
            Map.layer_array.Add(objets);
            Map.layer_array.Add(new Layer() { layer_id = "collisions", type = (int)LayerType.COLLISIONS, order = 2, editor_order = 0, visible = true });
            Map.collisions_array.AddRange(Enumerable.Range(0, Cols * Rows).Select(i => i == 9 ? (int)NativeFunc.Collisions_Values.COL_KILL : 0));
            Level.map_array.Add(Map);
            Directory.CreateDirectory(Folder);
            using (var file = File.Create(LevelPath))
                Serializer.Serialize(file, Level);

            Form = new MainForm(LevelPath);
            Form.Show();
            Application.DoEvents();
            Panel.ref_history = History;
        }

        public TreeNode Node(string layer_id) => Form.treeCalques.Nodes.Cast<TreeNode>().First(n => ((Layer)n.Tag).layer_id == layer_id);

        public void SelectLayer(string layer_id) => Form.treeCalques.SelectedNode = Node(layer_id);

        /// <summary>Window coordinates of the middle of a cell (zoom 0.5, 32 pixel tiles, rows up from the bottom).</summary>
        public MouseEventArgs At(int col, int row, MouseButtons button) => new MouseEventArgs(button, 1, col * 64 + 32, Panel.Height - (row * 64 + 32), 0);

        void Raise(string handler, MouseEventArgs e) => typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Panel, new object[] { e });

        public void Click(int col, int row, MouseButtons button = MouseButtons.Left)
        {
            Raise("OnMouseMove", At(col, row, MouseButtons.None));
            Raise("OnMouseDown", At(col, row, button));
            Raise("OnMouseUp", At(col, row, button));
        }

        public void Drag(int fromCol, int fromRow, int toCol, int toRow, MouseButtons button)
        {
            Raise("OnMouseDown", At(fromCol, fromRow, button));
            Raise("OnMouseMove", At(toCol, toRow, button));
            Raise("OnMouseUp", At(toCol, toRow, button));
        }

        public int Tile(int col, int row, string layer_id = "fond")
        {
            int[] tile = new int[1];
            NativeFunc.editor_get_tile(tile, row * Cols + col, layer_id);
            return tile[0];
        }

        public int Collision(int col, int row)
        {
            int[] value = new int[1];
            NativeFunc.editor_getcollision(value, row * Cols + col);
            return value[0];
        }

        /// <summary>
        /// Opens the importer from the window's menu and fills it in as a person would: the layer
        /// name, the .gal file, "Dupliquer tiles", then "Importer fond animé". Each MessageBox is
        /// answered with the next answer given (OK past them); their texts are returned. The
        /// click runs after the timer's tick, which Mono does not raise again until it returns. The
        /// tileset goes to raw_assets_path, the current folder by default: Folder while it runs.
        /// </summary>
        public List<string> Import(string layer_id, string gal, bool duplicate, params DialogResult[] answers)
        {
            var texts = new List<string>();
            var answered = new HashSet<Form>();
            bool filled = false;
            string current = Environment.CurrentDirectory;
            var timer = new Timer() { Interval = 20 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.GetType().Name == "MessageBoxForm" && answered.Add(form))
                    {
                        texts.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                        form.DialogResult = texts.Count <= answers.Length ? answers[texts.Count - 1] : DialogResult.OK;
                    }
                    else if (form is AnimationImporter importer && !filled)
                    {
                        filled = true;
                        importer.Controls["cmb_calques"].Text = layer_id;
                        importer.txtTileset.Text = gal;
                        ((CheckBox)importer.Controls["chkDuplicate"]).Checked = duplicate;
                        importer.BeginInvoke((MethodInvoker)((Button)importer.Controls["btn_import"]).PerformClick);
                    }
                }
            };
            Environment.CurrentDirectory = Folder;
            timer.Start();
            try { Form.menuImporterFond.PerformClick(); }
            finally
            {
                timer.Dispose();
                Environment.CurrentDirectory = current;
            }
            return texts;
        }

        [DllImport("libc")] static extern int dup(int fd);
        [DllImport("libc")] static extern int dup2(int fd, int fd2);
        [DllImport("libc")] static extern int open(string path, int flags);
        [DllImport("libc")] static extern int close(int fd);

        /// <summary>The lines the engine stand-in prints on standard output while action runs.</summary>
        public static string[] EngineLines(Action action)
        {
            string path = Path.GetTempFileName();
            int file = open(path, 1), saved = dup(1);
            dup2(file, 1);
            close(file);
            try { action(); }
            finally
            {
                dup2(saved, 1);
                close(saved);
            }
            string[] lines = File.ReadAllLines(path);
            File.Delete(path);
            return lines;
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
            Directory.Delete(Folder, true);
        }
    }
}
