/*
 * Starts an editor session and checks that the window shows the level's map carte with fond
 * selected, a grid of the session's size, and the expected tile at sample cells.
 */
using System.Windows.Forms;
using Xunit;

namespace MiriVia.Tests
{
    [Collection("Fenêtre")]
    public class MainFormTests
    {
        [Fact]
        public void The_start_shows_the_level_file_map_in_its_view()
        {
            using (var s = new EditorSession())
            {
                Assert.True(s.Form.Visible);
                Assert.Equal("carte", s.Panel.CurrentMap.map_id);
                Assert.Equal("fond", s.Panel.CurrentLayer.layer_id);
                Assert.Equal((EditorSession.Cols, EditorSession.Rows), (s.Panel.ColCount, s.Panel.RowCount));
                Assert.Equal(new[] { 0, 1, 2, 3, 0, 9 }, new[] { s.Tile(0, 0), s.Tile(1, 0), s.Tile(2, 1), s.Tile(3, 5), s.Tile(4, 2), s.Tile(5, 3) });
            }
        }
    }
}
