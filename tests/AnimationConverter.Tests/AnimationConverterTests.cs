/*
 * Checks the asset converter end to end through ConverterWorkspace. Each test writes gal files and
 * config text into the workspace folders and runs the converter. It then inspects the output text,
 * exit code and error text, the png sheets drawn and the awf files written. Sheets are checked by
 * sampling the centre of each frame cell against FrameColor, and awf files are read back with
 * protobuf-net as AnimationList.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using PBInterface;
using ProtoBuf;
using Xunit;

namespace AnimationConverter.Tests
{
    public class AnimationConverterTests
    {
        /// <summary>
        /// Several configs here include lines starting with --, which the expected results show are
        /// not read as entries.
        /// </summary>
        static void Config(string folder, string file, string text) => File.WriteAllText(Path.Combine(folder, file), text);

        static AnimationList Awf(string path)
        {
            using (var awf = File.OpenRead(path))
                return Serializer.Deserialize<AnimationList>(awf);
        }

        [Fact]
        public void Arguments_are_checked_before_any_work()
        {
            using (var ws = new ConverterWorkspace())
            {
                // The arguments are anim input, static input, gfx output and scripts output;
                // passing only three fails before any directory is checked.
                Assert.Contains("expected at least 4, provided : 3", ConverterWorkspace.Exec(ws.Anim, ws.Static, ws.Gfx).Output);

                var missing = ConverterWorkspace.Exec(Path.Combine(ws.Root, "nowhere"), ws.Static, ws.Gfx, ws.Scripts);
                Assert.Contains("animated assets input directory provided doesn't exist", missing.Output);
                // A missing input directory stops the run before anything is written.
                Assert.DoesNotContain("Wrote", missing.Output);
                Assert.Contains("scripts output directory provided doesn't exist", ConverterWorkspace.Exec(ws.Anim, ws.Static, ws.Gfx, Path.Combine(ws.Root, "nowhere")).Output);

                // An exclude path that does not exist only draws a warning; the run goes on and
                // writes no sheet because the folders are empty.
                var noExclude = ws.Run(Path.Combine(ws.Root, "exclude.txt"));
                Assert.Contains("The exclude file provided is not valid!", noExclude.Output);
                Assert.Contains("Wrote 0 png tileset", noExclude.Output);
            }
        }

        [Fact]
        public void Static_gal_files_become_sheets_with_their_export_settings()
        {
            using (var ws = new ConverterWorkspace())
            {
                ws.Gal(ws.Static, "hero", 3);
                ws.Gal(ws.Static, "many", 20);
                ws.Gal(ws.Static, "strip", 20);
                ws.Gal(ws.Static, "skipped", 2);
                File.WriteAllText(Path.Combine(ws.Static, "broken.gal"), "not a gal\n");
                // hero and many also get a _duplicate sheet with the frames stacked vertically,
                // strip keeps every frame on one row, and skipped.gal is excluded by name.
                Config(ws.Static, "export_config.txt", "-- sheets\nhero=duplicate_vertical\nmany=duplicate_vertical\nstrip=one_line\n");
                Config(ws.Root, "exclude.txt", "-- not converted\nskipped.gal\n");

                var run = ws.Run(Path.Combine(ws.Root, "exclude.txt"));

                // The unreadable broken.gal is reported but does not stop the other files.
                Assert.Contains("Erreur à l'ouverture du fichier", run.Output);
                // The five sheets are hero, hero_duplicate, many, many_duplicate and strip.
                Assert.Contains("Wrote 5 png tileset", run.Output);
                Assert.False(File.Exists(Path.Combine(ws.Gfx, "skipped.png")));
                using (var hero = ConverterWorkspace.Load(Path.Combine(ws.Gfx, "hero.png")))
                using (var duplicate = ConverterWorkspace.Load(Path.Combine(ws.Gfx, "hero_duplicate.png")))
                {
                    // Three 8 x 8 frames give 24 x 8 side by side and 8 x 24 stacked; frame i is
                    // sampled at its cell centre, x = i * 8 + 4.
                    Assert.Equal(new Size(24, 8), hero.Size);
                    Assert.Equal(new Size(8, 24), duplicate.Size);
                    for (int i = 0; i < 3; i++)
                    {
                        Assert.Equal(ConverterWorkspace.FrameColor(i), hero.GetPixel(i * 8 + 4, 4));
                        Assert.Equal(ConverterWorkspace.FrameColor(i), duplicate.GetPixel(4, i * 8 + 4));
                    }
                }
                // 16 frames a row by default; one_line keeps all 20 on one row
                using (var many = ConverterWorkspace.Load(Path.Combine(ws.Gfx, "many.png")))
                {
                    // 20 frames at 16 a row give 2 rows, so 128 x 16; frame 17 is row 1, column 1,
                    // sampled at (12, 12).
                    Assert.Equal(new Size(128, 16), many.Size);
                    Assert.Equal(ConverterWorkspace.FrameColor(17), many.GetPixel(8 + 4, 8 + 4));
                }
                using (var duplicate = ConverterWorkspace.Load(Path.Combine(ws.Gfx, "many_duplicate.png")))
                {
                    Assert.Equal(new Size(8, 160), duplicate.Size);
                    // Stacked, frame 17 starts at y = 136 and is sampled at y = 140.
                    Assert.Equal(ConverterWorkspace.FrameColor(17), duplicate.GetPixel(4, 17 * 8 + 4));
                }
                using (var strip = ConverterWorkspace.Load(Path.Combine(ws.Gfx, "strip.png")))
                {
                    Assert.Equal(new Size(160, 8), strip.Size);
                    Assert.Equal(ConverterWorkspace.FrameColor(19), strip.GetPixel(19 * 8 + 4, 4));
                }
            }
        }

        [Fact]
        public void The_reader_draws_a_frame_s_layers_over_each_other_in_its_cell_and_lets_go_of_a_closed_file()
        {
            using (var ws = new ConverterWorkspace())
            {
                string gal = ws.Gal(ws.Static, "layered", 2);
                using (var top = new Bitmap(8, 8))
                {
                    using (var g = Graphics.FromImage(top))
                        g.Clear(Color.Magenta);
                    top.SetPixel(2, 2, Color.Red);
                    top.Save(Path.Combine(ws.Static, "src", "top.png"));
                }
                // Layers are drawn in order, the later one on top. The top image is magenta
                // (FF00FF, as on the frame lines) except for one red pixel, and the assertions
                // expect the magenta to leave the lower layer visible. The second frame draws its
                // top layer at 128 instead of 255.
                File.WriteAllText(gal, "frame layered 50 FF00FF\nlayer fond 1 255 -1 src/layered_0.png\nlayer dessus 1 255 -1 src/top.png\n"
                    + "frame layered 50 FF00FF\nlayer fond 1 255 -1 src/layered_1.png\nlayer dessus 1 128 -1 src/top.png\n");

                ws.Run();

                using (var sheet = ConverterWorkspace.Load(Path.Combine(ws.Gfx, "layered.png")))
                {
                    Color second = ConverterWorkspace.FrameColor(1);
                    Assert.Equal(new Size(16, 8), sheet.Size);
                    // Color.Red is a named colour and Color equality also compares names, so these
                    // colours are compared by ToArgb.
                    Assert.Equal(new[] { ConverterWorkspace.FrameColor(0), Color.Red, second }.Select(c => c.ToArgb()), new[] { sheet.GetPixel(4, 4), sheet.GetPixel(2, 2), sheet.GetPixel(12, 4) }.Select(c => c.ToArgb()));
                    // Pixel (10, 2) is frame 1's red pixel drawn at 128 out of 255. Red becomes
                    // (255 * 128 + R * 127) / 255, while G and B keep 127/255 of the frame's
                    // colour.
                    Assert.Equal(Color.FromArgb((255 * 128 + second.R * 127) / 255, second.G * 127 / 255, second.B * 127 / 255), sheet.GetPixel(10, 2));
                }

                var reader = new MiriVia.GaleReader();
                reader.OpenFile(gal);
                // Assert.Throws needs the exact type, so GetWidth must throw Exception itself once
                // CloseFile has run.
                reader.CloseFile();
                Assert.False(reader.FileOpened);
                Assert.Throws<Exception>(() => reader.GetWidth());
            }
        }

        [Fact]
        public void Power_of_2_rounds_the_sheet_height_up_and_keeps_the_frames()
        {
            using (var ws = new ConverterWorkspace())
            {
                ws.Gal(ws.Static, "rows3", 40);
                ws.Gal(ws.Static, "rows4", 64);
                Config(ws.Static, "export_config.txt", "rows3=power_of_2\nrows4=power_of_2\n");

                ws.Run();

                using (var rows3 = ConverterWorkspace.Load(Path.Combine(ws.Gfx, "rows3.png")))
                {
                    // 40 frames at 16 a row need 3 rows (24 pixels), rounded up to 32. Frame 39 is
                    // row 2, column 7, sampled at (60, 20), and the padding row at y = 28 is
                    // transparent.
                    Assert.Equal(new Size(128, 32), rows3.Size);
                    Assert.Equal(ConverterWorkspace.FrameColor(39), rows3.GetPixel(7 * 8 + 4, 16 + 4));
                    Assert.Equal(0, rows3.GetPixel(4, 28).A);
                }
                using (var rows4 = ConverterWorkspace.Load(Path.Combine(ws.Gfx, "rows4.png")))
                    Assert.Equal(new Size(128, 32), rows4.Size);
            }
        }

        [Fact]
        public void Outputs_at_least_as_new_as_their_sources_are_not_rebuilt()
        {
            using (var ws = new ConverterWorkspace())
            {
                ws.Gal(ws.Static, "hero", 2);
                ws.Gal(ws.Anim, "walk", 2);
                Config(ws.Anim, "pack_config.txt", "walker=walk.gal\n");
                // The first run builds hero.png plus the walker sheet and awf.
                Assert.Contains("Wrote 2 png tileset, 1 animation info in 1 file(s)", ws.Run().Output);

                // No output is older than its source, so a second run writes nothing.
                Assert.Contains("Wrote 0 png tileset, 0 animation info in 0 file(s)", ws.Run().Output);

                // an older sheet is rebuilt; an animation is rebuilt when its awf alone is older
                File.SetLastWriteTimeUtc(Path.Combine(ws.Gfx, "hero.png"), DateTime.UtcNow.AddMinutes(-5));
                File.SetLastWriteTimeUtc(Path.Combine(ws.Gfx, "walker.awf"), DateTime.UtcNow.AddMinutes(-5));
                // Backdating only the awf still rebuilds the whole walker animation, sheet
                // included, so the counts return to 2 and 1.
                Assert.Contains("Wrote 2 png tileset, 1 animation info in 1 file(s)", ws.Run().Output);
            }
        }

        [Fact]
        public void Pack_config_keys_become_animation_sheets_and_awf_data()
        {
            using (var ws = new ConverterWorkspace())
            {
                ws.Gal(ws.Anim, "walk", 2, frameName: "walk(noloop)", contactAt: i => new[] { new Point(2, 3 + i) });
                ws.Gal(ws.Anim, "run", 3, size: 16, colourOffset: 10, contactAt: i => new[] { new Point(i, 0) });
                // walk.gal gets sprite offsets x = 4 and y = -2, and anim_config declares the
                // contact point hand, with FF0000, for walker.
                Config(ws.Anim, "pack_config.txt", "-- animations\nwalker=walk.gal(x=4:y=-2),run.gal\n");
                Config(ws.Anim, "anim_config.txt", "walker=[hand=FF0000]\n");

                Assert.Contains("Wrote 1 png tileset, 2 animation info in 1 file(s)", ws.Run().Output);

                using (var sheet = ConverterWorkspace.Load(Path.Combine(ws.Gfx, "walker.png")))
                {
                    // Walk frames are 8 wide on y = 0 to 7, and run frames are 16 wide below them
                    // on y = 8 to 23. Pixel (40, 16) lies in run frame 2, whose colour is offset
                    // by 10, hence FrameColor(12).
                    Assert.Equal(new Size(48, 24), sheet.Size);
                    Assert.Equal(ConverterWorkspace.FrameColor(1), sheet.GetPixel(8 + 4, 4));
                    Assert.Equal(ConverterWorkspace.FrameColor(12), sheet.GetPixel(32 + 8, 8 + 8));
                }
                AnimationList list = Awf(Path.Combine(ws.Gfx, "walker.awf"));

                Assert.Equal("walker", list.id);
                AnimationDef walk = list.anim_array[0], run = list.anim_array[1];
                // (noloop) is stripped from the name and clears loop; offsety is the row where
                // each animation starts in the sheet.
                Assert.Equal(("walk", false, 4, -2, 8, 0), (walk.name, walk.loop, walk.sprite_offsetx, walk.sprite_offsety, walk.width, walk.offsety));
                Assert.Equal(("run", true, 0, 16, 8), (run.name, run.loop, run.sprite_offsetx, run.width, run.offsety));
                // Frame numbers run on across the pack: walk uses 0 and 1, run uses 2 to 4.
                Assert.Equal(new[] { 0, 1, 2, 3, 4 }, walk.frames.Concat(run.frames));
                Assert.Equal(new float[] { 50, 100 }, walk.timesteps);
                Assert.Equal(new[] { "hand" }, walk.attachpoint_id);
                // Y is stored from the bottom of the frame. Walk's points at y = 3 and 4 in
                // 8-pixel frames become 5 and 4, and run's y = 0 in 16-pixel frames becomes 16.
                Assert.Equal(new[] { (2, 5), (2, 4) }, walk.attachpoint_values.Select(v => (v.attachpointpos[0].X, v.attachpointpos[0].Y)));
                Assert.Equal(new[] { (0, 16), (1, 16), (2, 16) }, run.attachpoint_values.Select(v => (v.attachpointpos[0].X, v.attachpointpos[0].Y)));
            }
        }

        [Fact]
        public void A_contact_point_missing_from_a_frame_is_null_and_one_drawn_twice_stops_the_run()
        {
            using (var ws = new ConverterWorkspace())
            {
                ws.Gal(ws.Anim, "walk", 3, contactAt: i => i == 1 ? null : new[] { new Point(1, 1) });
                ws.Gal(ws.Anim, "jump", 2, contactAt: i => i == 0 ? new[] { new Point(0, 0), new Point(1, 0) } : new[] { new Point(1, 1) });
                Config(ws.Anim, "pack_config.txt", "walker=walk.gal\njumper=jump.gal\n");
                Config(ws.Anim, "anim_config.txt", "walker=[hand=FF0000]\njumper=[hand=FF0000]\n");

                var run = ws.Run();

                AnimationList walker = Awf(Path.Combine(ws.Gfx, "walker.awf"));
                // Only frame 1, drawn without the point, reads back as null.
                Assert.Equal(new[] { false, true, false }, walker.anim_array[0].attachpoint_values.Select(v => v.attachpointpos[0].isnull));
                // jump has two hand pixels in frame 0, so the run exits with an error and no
                // jumper.awf; walker.awf from the earlier key is still written.
                Assert.NotEqual(0, run.ExitCode);
                Assert.Contains("Le point de contact 'hand' n'a pas été définit sur chaque frame de l'animation 'jump'", run.Error);
                Assert.False(File.Exists(Path.Combine(ws.Gfx, "jumper.awf")));
            }
        }

        [Fact]
        public void Other_assets_are_copied_when_newer_and_a_png_exclusion_stops_sheet_work()
        {
            using (var ws = new ConverterWorkspace())
            {
                // The .lua file goes to the scripts output, the .ogg to gfx, and the .txt is
                // ignored.
                File.WriteAllText(Path.Combine(ws.Static, "main.lua"), "print(1)");
                File.WriteAllText(Path.Combine(ws.Static, "theme.ogg"), "ogg");
                File.WriteAllText(Path.Combine(ws.Static, "notes.txt"), "not an asset");
                ConverterWorkspace.Png(Path.Combine(ws.Static, "icon.png"), 2, 2, Color.Blue);
                ws.Gal(ws.Static, "hero", 2);
                ws.Gal(ws.Anim, "walk", 2);
                Config(ws.Anim, "pack_config.txt", "walker=walk.gal\n");
                Config(ws.Root, "exclude.txt", "*.png\n");

                // *.png blocks the png copy and every sheet and animation build, so gfx ends up
                // holding only theme.ogg.
                var run = ws.Run(Path.Combine(ws.Root, "exclude.txt"));

                Assert.Contains("Wrote 0 png tileset, 0 animation info in 0 file(s)", run.Output);
                Assert.Contains($"Wrote 1 asset(s) in output directory {ws.Gfx}", run.Output);
                Assert.Contains($"Wrote 1 scripts(s) in output directory {ws.Scripts}", run.Output);
                Assert.Equal(new[] { "theme.ogg" }, Directory.GetFiles(ws.Gfx).Select(Path.GetFileName));
                Assert.Equal("print(1)", File.ReadAllText(Path.Combine(ws.Scripts, "main.lua")));

                // Without the exclude file, the sheets are built and icon.png is copied, but
                // main.lua is not copied again because it is no newer than its copy.
                run = ws.Run();
                Assert.Contains("Wrote 2 png tileset", run.Output);
                Assert.Contains("Wrote 1 asset(s)", run.Output);
                Assert.Contains("Wrote 0 scripts(s)", run.Output);
                Assert.True(File.Exists(Path.Combine(ws.Gfx, "icon.png")));
            }
        }
    }
}
