/*
 * Drives the map editor through EditorSession, which gives access to a MainForm, its OglPanel and
 * the undo history. Tests click and drag on map cells and switch tool, layer and mode through the
 * form's public controls. They then check tile and collision values, history entries, the status
 * labels, and the native calls captured by EngineLines.
 */
using System.Linq;
using System.Windows.Forms;
using MiriVia;
using PBInterface;
using Xunit;

namespace MiriVia.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one at a time, so these windows and the static editor mode
    /// never overlap.
    /// </summary>
    [Collection("Fenêtre")]
    public class EditingTests
    {
        [Fact]
        public void On_a_tile_layer_the_pencil_paints_the_pick_stamps_a_dragged_block_and_the_fill_replaces_a_run()
        {
            using (var s = new EditorSession())
            {
                // A right click picks a tile; a left click paints with the picked one.
                s.Click(3, 1, MouseButtons.Right);
                Assert.Equal("Tile : 3", s.Form.lblTile.Text);
                s.Click(0, 0);
                Assert.Equal(3, s.Tile(0, 0));
                // Cell positions run row by row over an 8-column map, so cell (0, 0) is position
                // 0.
                Assert.Equal("Position : 0", s.Form.lblPosition.Text);
                Assert.Equal(HistoryAction.SetTile, s.History.Single().action);

                // Right-dragging over (1, 2) to (2, 3) picks a 2 x 2 block, and a left click at
                // (6, 4) stamps it with its top-left corner there.
                s.Drag(1, 2, 2, 3, MouseButtons.Right);
                s.Drag(6, 4, 6, 4, MouseButtons.Left);
                Assert.Equal(new[] { 1, 2, 1, 2 }, new[] { s.Tile(6, 4), s.Tile(7, 4), s.Tile(6, 5), s.Tile(7, 5) });
                Assert.Equal(HistoryAction.SetMultiTile, s.History.Peek().action);

                s.Click(2, 0, MouseButtons.Right);
                s.Form.cmbOutil.SelectedIndex = 1;
                s.Click(0, 1);
                // The fill runs down column 0 from row 1 to the bottom edge; row 0 keeps the 3
                // painted earlier.
                Assert.Equal(new[] { 3, 2, 2, 2, 2, 2 }, Enumerable.Range(0, 6).Select(row => s.Tile(0, row)));
                Assert.Equal(1, s.Tile(1, 1));
                Assert.Equal(HistoryAction.FloodTile, s.History.Peek().action);
            }
        }

        [Fact]
        public void The_flood_fill_stops_at_other_tiles_and_at_the_edges_of_the_map()
        {
            using (var s = new EditorSession())
            {
                s.Click(0, 0, MouseButtons.Right);
                s.Form.cmbOutil.SelectedIndex = 1;
                s.Click(5, 2);

                // Position = row * 8 + column, so 5, 13 and so on up to 45 is column 5 in all 6
                // rows; sorting keeps the fill order out of the check.
                Assert.Equal(new[] { 5, 13, 21, 29, 37, 45 }, ((int[])s.History.Single().arguments[1]).OrderBy(p => p));
                Assert.All(Enumerable.Range(0, 6), row => Assert.Equal(0, s.Tile(5, row)));
                // The neighbouring cells in columns 4 and 6 keep their own tiles.
                Assert.Equal(new[] { 0, 2 }, new[] { s.Tile(4, 2), s.Tile(6, 2) });
            }
        }

        [Fact]
        public void A_click_outside_the_map_or_on_the_same_tile_edits_nothing()
        {
            using (var s = new EditorSession())
            {
                s.Click(1, 0, MouseButtons.Right);
                int[] before = s.Panel.GetTilemapArray();
                // Cols and Rows are one past the last column and row, so these clicks land just
                // off the map.
                s.Click(EditorSession.Cols, 0);
                s.Click(0, EditorSession.Rows);
                Assert.Equal(before, s.Panel.GetTilemapArray());
                Assert.Equal("Position : -", s.Form.lblPosition.Text);

                // Painting tile 1 over a cell that already holds it adds nothing to the history.
                s.Click(1, 3);
                Assert.Empty(s.History);
            }
        }

        [Fact]
        public void On_the_collisions_layer_the_pencil_and_the_fill_write_the_value_picked()
        {
            using (var s = new EditorSession())
            {
                s.SelectLayer("collisions");
                s.Click(1, 1, MouseButtons.Right);
                // On the collisions layer, picking sets CurrentCollisionVal instead of a tile, and
                // the pencil stores it as 10.
                Assert.Equal(NativeFunc.Collisions_Values.COL_KILL, s.Panel.CurrentCollisionVal);
                s.Click(4, 4);
                Assert.Equal(10, s.Collision(4, 4));

                s.Panel.CurrentCollisionVal = NativeFunc.Collisions_Values.COL_SLOPE;
                s.Form.cmbOutil.SelectedIndex = 1;
                s.Click(0, 0);
                // The fill from (0, 0) writes 5 across its region but stops at cells holding 10.
                Assert.Equal(new[] { 5, 10, 10, 5 }, new[] { s.Collision(0, 0), s.Collision(1, 1), s.Collision(4, 4), s.Collision(7, 5) });
            }
        }

        [Fact]
        public void On_the_objects_layer_a_click_reports_the_object_or_none()
        {
            using (var s = new EditorSession())
            {
                s.SelectLayer("objets");
                s.Click(2, 1);
                Assert.Equal("Objet : porte (GT_ENTITY)", s.Form.lblObjet.Text);
                s.Click(5, 0);
                Assert.Equal("Objet : sortie (GT_TRIGGER)", s.Form.lblObjet.Text);
                s.Click(6, 4);
                Assert.Equal("Objet : vent (GT_SOUND)", s.Form.lblObjet.Text);

                s.Click(0, 0);
                Assert.Equal("Objet : aucun", s.Form.lblObjet.Text);
                // An empty cell clears the engine's selection as well as the label.
                Assert.Equal(0, NativeFunc.editor_get_num_selection());
            }
        }

        [Fact]
        public void The_layer_list_keeps_the_editor_order_and_unchecking_hides_a_layer_in_the_engine()
        {
            using (var s = new EditorSession())
            {
                // The order comes from the node sorter set in MainForm.
                Assert.Equal(new[] { "collisions", "objets", "fond" }, s.Form.treeCalques.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.All(s.Form.treeCalques.Nodes.Cast<TreeNode>(), n => Assert.True(n.Checked));

                var lines = EditorSession.EngineLines(() =>
                {
                    s.Node("objets").Checked = false;
                    s.Node("fond").Checked = false;
                    s.Node("collisions").Checked = false;
                });

                // Hiding the objects layer hides each entity with its own call and index; the tile
                // layer is hidden by id, and collisions by a separate call.
                Assert.Equal(new[] {
                    "editor_entity_set_visible \"porte\" 0 0",
                    "editor_entity_set_visible \"sortie\" 0 1",
                    "editor_entity_set_visible \"titre\" 0 2",
                    "editor_changelayer_visibility 0 \"fond\"",
                    "editor_changecollisionsvisibility 0" }, lines);
                Assert.All(s.Panel.CurrentMap.layer_array, l => Assert.False(l.visible));
            }
        }

        [Fact]
        public void In_play_mode_a_click_goes_to_the_game_and_the_tools_do_nothing()
        {
            using (var s = new EditorSession())
            {
                s.Click(3, 0, MouseButtons.Right);
                var lines = EditorSession.EngineLines(() =>
                {
                    s.Form.cmbMode.SelectedIndex = 1;
                    s.Click(0, 0);
                    s.Click(1, 0, MouseButtons.Right);
                    s.Form.cmbMode.SelectedIndex = 0;
                });

                // Clicks reach the game as pixel centres of 32-pixel cells: 16 16 for (0, 0) and
                // 48 16 for (1, 0), with 0 for the left button and 1 for the right.
                Assert.Equal(new[] { "editor_change_mode 1", "editor_click 16 16 0", "editor_click 48 16 1", "editor_change_mode 0" },
                    lines.Where(l => l.StartsWith("editor_click") || l.StartsWith("editor_change_mode")));
                // Both tiles keep their values, so neither click reached the tools.
                Assert.Equal(new[] { 0, 1 }, new[] { s.Tile(0, 0), s.Tile(1, 0) });
                Assert.Empty(s.History);
            }
        }

        [Fact]
        public void A_host_reads_and_writes_tile_and_collision_values_through_the_engine()
        {
            using (var s = new EditorSession())
            {
                Layer collisions = s.Map.layer_array.Single(l => l.layer_id == "collisions");
                // Without arguments, GetTilemapArray reads the first layer's tiles; given the
                // collisions layer and the map, it reads collisions_array.
                Assert.Equal(s.Map.layer_array[0].tile_array, s.Panel.GetTilemapArray());
                Assert.Equal(s.Map.collisions_array, s.Panel.GetTilemapArray(collisions, s.Map));

                // 48 entries give one per cell of the 8 x 6 map; the last collision position, 47,
                // lands on (7, 5).
                s.Panel.UpdateTilemap(Enumerable.Repeat(7, 48).ToArray());
                s.Panel.UpdateTilemap(Enumerable.Range(0, 48).ToArray(), collisions);

                Assert.Equal(Enumerable.Repeat(7, 48), s.Panel.GetTilemapArray());
                Assert.Equal(47, s.Collision(7, 5));
            }
        }
    }
}
