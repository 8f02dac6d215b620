using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MiriVia;
using PBInterface;
using ProtoBuf;
using Xunit;

namespace MiriVia.Tests
{
    [Collection("Fenêtre")]
    public class MainFormTests
    {
        [Fact]
        public void The_start_shows_the_level_file_map_in_its_view()
        {
            var map = new Map() { map_id = "grotte", col_count = 6, row_count = 4, tileset_id = "", editor_player_pos = new Wvector() { X = 64, Y = 32 }, editor_pos = new Wvector() };
            map.collisions_array.AddRange(new int[24]);
            var tiles = new Layer() { layer_id = "fond", type = (int)LayerType.TILE, visible = true };
            tiles.tile_array.AddRange(Enumerable.Range(0, 24));
            map.layer_array.Add(new Layer() { layer_id = "collisions", type = (int)LayerType.COLLISIONS, editor_order = 1 });
            map.layer_array.Add(tiles);
            var level = new Level() { level_id = "niveau", tile_size = 32 };
            level.map_array.Add(map);
            string path = Path.GetTempFileName();
            using (var file = File.Create(path))
                Serializer.Serialize(file, level);

            using (var form = new MainForm(path))
            {
                form.Show();
                Application.DoEvents();

                Assert.True(form.Visible);
                Assert.Equal("grotte", form.oglPanel.CurrentMap.map_id);
                Assert.Equal("fond", form.oglPanel.CurrentLayer.layer_id);
                Assert.Equal((6, 4), (form.oglPanel.ColCount, form.oglPanel.RowCount));
                form.Close();
            }
            File.Delete(path);
        }
    }
}
