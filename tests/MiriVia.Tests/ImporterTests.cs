/*
 * Drives the import of animated .gal files through a live editor window. It checks the tileset
 * picture written, the layer filled, the messages shown and the engine commands sent. Gal builds
 * each input from grids of colours, so every expected tile id and cell index traces back to a
 * colour and a position. The cases are a new animated layer and its reimport, a single frame over
 * an existing layer, and the imports that stop with nothing changed.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MiriVia;
using PBInterface;
using Xunit;

namespace MiriVia.Tests
{
    /// <summary>
    /// Shares a collection with MainFormTests, and xUnit never runs tests of one collection at the
    /// same time, so only one editor window is open at once.
    /// </summary>
    [Collection("Fenêtre")]
    public class ImporterTests
    {
        /// <summary>
        /// Bg is the colour the .gal lines name as transparent; each of the other three becomes one
        /// tile of the tileset.
        /// </summary>
        static readonly Color Bg = Color.FromArgb(255, 0, 255), Green = Color.FromArgb(0, 160, 0), Red = Color.FromArgb(200, 0, 0), Blue = Color.FromArgb(0, 0, 220);

        /// <summary>
        /// Writes a stand-in .gal whose frames are pictures of tiles of 32 pixels, one colour each,
        /// given row by row from the top; magenta is the transparent colour. Frame i's delay is 100 * (i + 1).
        /// </summary>
        static string Gal(string folder, string name, params Color[][,] frames)
        {
            var text = new System.Text.StringBuilder();
            for (int f = 0; f < frames.Length; f++)
            {
                int rows = frames[f].GetLength(0), cols = frames[f].GetLength(1);
                using (var bmp = new Bitmap(cols * 32, rows * 32))
                {
                    // Cell [row, col] fills a 32-pixel square: in a 2 by 2 frame, pixel (40, 10)
                    // takes frames[f][0, 1].
                    for (int x = 0; x < bmp.Width; x++)
                        for (int y = 0; y < bmp.Height; y++)
                            bmp.SetPixel(x, y, frames[f][y / 32, x / 32]);
                    bmp.Save(Path.Combine(folder, $"{name}_{f}.png"));
                }
                text.AppendLine($"frame {name} {100 * (f + 1)} -1");
                text.AppendLine($"layer fond 1 255 FF00FF {name}_{f}.png");
            }
            string path = Path.Combine(folder, name + ".gal");
            File.WriteAllText(path, text.ToString());
            return path;
        }

        /// <summary>
        /// Null when the current map has no layer with that id.
        /// </summary>
        static Layer LayerOf(EditorSession s, string id) => s.Panel.CurrentMap.layer_array.SingleOrDefault(l => l.layer_id == id);

        [Fact]
        public void An_animated_gal_becomes_a_tileset_and_a_new_layer_whose_frames_hold_the_changed_cells()
        {
            using (var s = new EditorSession())
            {
                string gal = Gal(s.Folder, "anim",
                    new[,] { { Red, Bg }, { Green, Bg } },
                    new[,] { { Red, Bg }, { Green, Blue } },
                    new[,] { { Green, Bg }, { Green, Blue } });

                List<string> texts = null;
                // EngineLines gathers the commands sent to the engine while the import runs, and
                // texts gets the messages shown, each question answered with the DialogResult
                // passed.
                string[] lines = EditorSession.EngineLines(() => texts = s.Import("eau", gal, true, DialogResult.Yes));

                Assert.Equal(new[] { "Le calque eau n'existe pas, le créer ?", "Import animation terminée !" }, texts);
                using (var tileset = new Bitmap(Path.Combine(s.Folder, "anim.png")))
                {
                    // Four 32-pixel tiles: tile 0 is transparent, then Green, Red and Blue take
                    // ids 1, 2 and 3, so x = 48, 80 and 112 are the middles of tiles 1 to 3.
                    Assert.Equal(new Size(128, 32), tileset.Size);
                    Assert.Equal(0, tileset.GetPixel(16, 16).A);
                    Assert.Equal(new[] { Green, Red, Blue }.Select(c => c.ToArgb()), new[] { 48, 80, 112 }.Select(x => tileset.GetPixel(x, 16).ToArgb()));
                }
                Layer eau = LayerOf(s, "eau");
                int[] bottom = { 1, 0, 1, 0, 1, 0, 1, 0 }, top = { 2, 0, 2, 0, 2, 0, 2, 0 };
                // The 8 by 6 grid repeats the 2 by 2 picture, with layer row 0 taken from the
                // picture's bottom row: even rows read Green, Bg as 1, 0 and odd rows read Red, Bg
                // as 2, 0.
                Assert.Equal(bottom.Concat(top).Concat(bottom).Concat(top).Concat(bottom).Concat(top), eau.tile_array);
                Assert.True(eau.animated);
                // The first .gal frame fills tile_array, so only frames 1 and 2 become frames,
                // with their delays of 200 and 300.
                Assert.Equal(new[] { 200f, 300f }, eau.frames.Select(f => f.time_step));
                // A frame lists only the cells that differ from the frame before. In frame 1 the
                // bottom-right cell turns Blue, so odd columns of even rows, such as index 1, get
                // 3. In frame 2 the top-left cell turns Green, so even columns of odd rows, such
                // as index 8, get 1.
                Assert.Equal(Enumerable.Range(0, 48).Where(i => i / 8 % 2 == 0 && i % 2 == 1), eau.frames[0].tile_update.Select(t => t.index));
                Assert.All(eau.frames[0].tile_update, t => Assert.Equal(3, t.id_tile));
                Assert.Equal(Enumerable.Range(0, 48).Where(i => i / 8 % 2 == 1 && i % 2 == 0), eau.frames[1].tile_update.Select(t => t.index));
                Assert.All(eau.frames[1].tile_update, t => Assert.Equal(1, t.id_tile));

                Assert.Contains("editor_addlayer", lines.Single(l => l.Contains("\"eau\" 48 tile(s) 2 frame(s)")));
                Assert.Single(lines, l => l.StartsWith("editor_addtextureresx \"./anim.png\" 128 32"));
                Assert.Equal("eau", s.Form.treeCalques.Nodes.Cast<TreeNode>().Last().Text);
                s.SelectLayer("eau");
                // After the import, cell (1, 0) holds 0 and cell (0, 1) holds 2, so the 2 checked
                // below comes from the right click on (0, 1) followed by the left click on (1, 0).
                s.Click(0, 1, MouseButtons.Right);
                s.Click(1, 0);
                Assert.Equal(2, s.Tile(1, 0, "eau"));

                // the same file imported again, changed: its texture and cached tileset are replaced
                Gal(s.Folder, "anim", new[,] { { Blue, Bg }, { Green, Bg } });
                lines = EditorSession.EngineLines(() => s.Import("eau", gal, true, DialogResult.Yes));
                // The new picture has two tiles, Blue and Green, beside the transparent one,
                // giving 96 pixels, and the texture already known is updated rather than added
                // again.
                Assert.Single(lines, l => l.StartsWith("editor_updatetextureresx \"./anim.png\" 96 32"));
                // The cache is a private field of MainForm, read by reflection and keyed by the
                // same path the engine commands carry.
                var cached = (Dictionary<string, Bitmap>)typeof(MainForm).GetField("_ref_tilesets", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(s.Form);
                Assert.Equal(96, cached["./anim.png"].Width);
            }
        }

        [Fact]
        public void A_one_frame_gal_imported_onto_an_existing_layer_replaces_its_tiles_with_a_static_picture()
        {
            using (var s = new EditorSession())
            {
                string gal = Gal(s.Folder, "fixe", new[,] { { Blue, Blue, Blue }, { Red, Bg, Blue }, { Green, Bg, Blue } });
                // 16 pixels off the top and the right: the partial tiles left are not imported
                string png = Path.Combine(s.Folder, "fixe_0.png");
                // Loading through a MemoryStream keeps the Bitmap from holding fixe_0.png open, so
                // cut can be saved over it.
                using (var whole = new Bitmap(new MemoryStream(File.ReadAllBytes(png))))
                using (var cut = whole.Clone(new Rectangle(0, 16, 80, 80), whole.PixelFormat))
                    cut.Save(png);

                List<string> texts = null;
                string[] lines = EditorSession.EngineLines(() => texts = s.Import("fond", gal, false, DialogResult.Yes));

                Assert.Equal(new[] { "Importer le fond animé sur le calque fond ? Cela remplacera les tiles existantes de ce calque",
                    "Une seule frame existante dans le fichier sélectionné, aucune animation ne sera importée", "Import animation terminée !" }, texts);
                Layer fond = LayerOf(s, "fond");
                // The 80-pixel picture holds two whole tiles each way, counted from the bottom
                // left: Green, Bg fill row 0 as 1, 0 and Red, Bg fill row 1 as 2, 0. Unlike the
                // new layer above, they are not repeated, so the 38 cells after them stay 0.
                Assert.Equal(new[] { 1, 0, 0, 0, 0, 0, 0, 0, 2, 0 }.Concat(new int[38]), fond.tile_array);
                Assert.False(fond.animated);
                Assert.Empty(fond.frames);
                // Both commands naming fond report 48 tiles and no frames: the layer is updated
                // first, then its content.
                Assert.Equal(new[] { "editor_update_layer", "editor_update_layercontent" }, lines.Where(l => l.Contains("\"fond\" 48 tile(s) 0 frame(s)")).Select(l => l.Split(' ')[0]));
                Assert.Equal(2, s.Tile(0, 1));
                Assert.Equal(3, s.Form.treeCalques.Nodes.Count);
            }
        }

        [Fact]
        public void The_importer_stops_with_nothing_changed_on_no_file_a_picture_too_large_or_a_no()
        {
            using (var s = new EditorSession())
            {
                // Nine columns of tiles, one more than the map's eight, are what make this picture
                // too large; its colours play no part.
                string large = Gal(s.Folder, "large", new Color[6, 9]);
                string gal = Gal(s.Folder, "anim", new[,] { { Red } }, new[,] { { Green } });

                Assert.Equal(new[] { "Importer le fond animé sur le calque fond ? Cela remplacera les tiles existantes de ce calque", "Aucun fichier à importer !" },
                    s.Import("fond", "", true, DialogResult.Yes));
                Assert.Equal(new[] { "Le calque grand n'existe pas, le créer ?", "L'image sélectionnée est trop grande pour être importée augmenter la taille de la tilemap !" },
                    s.Import("grand", large, true, DialogResult.Yes));
                // A No to the first question ends the import there, with no later message.
                Assert.Equal(new[] { "Le calque nouveau n'existe pas, le créer ?" }, s.Import("nouveau", gal, true, DialogResult.No));
                Assert.Equal(new[] { "Importer le fond animé sur le calque fond ? Cela remplacera les tiles existantes de ce calque" }, s.Import("fond", gal, true, DialogResult.No));

                // The layers, the fond tiles and the tree stay as loaded. No tileset was written,
                // since any .png without an underscore would be one, and all of Gal's frame
                // pictures carry one.
                Assert.Equal(new[] { "fond", "objets", "collisions" }, s.Panel.CurrentMap.layer_array.Select(l => l.layer_id));
                Assert.Equal(s.Map.layer_array[0].tile_array, LayerOf(s, "fond").tile_array);
                Assert.Equal(3, s.Form.treeCalques.Nodes.Count);
                Assert.Empty(Directory.GetFiles(s.Folder, "*.png").Where(f => !f.Contains("_")));
            }
        }
    }
}
