/*
 * Checks two editor helpers against hand-built data: the id lookup across every map, layer and
 * object kind of a level, and the zip export that renames the folders it packs. The archive test
 * builds a small tree under a fresh temporary folder, then reads the zip back to check entry
 * names, their order and a file's contents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using MiriVia;
using PBInterface;
using Xunit;

namespace MiriVia.Tests
{
    public class EditorUtilitiesTests
    {
        [Fact]
        public void ObjectIdExist_finds_an_id_of_any_object_kind_in_any_map_ignoring_case_but_not_the_object_itself()
        {
            // Porte1 is on the only layer of the first map, and every other kind is on the second
            // layer of the second map, so each hit needs the lookup to walk all maps and all
            // layers.
            var level = new Level();
            var first = new Map();
            first.layer_array.Add(new Layer());
            first.layer_array[0].entity_array.Add(new entity() { entity_id = "Porte1" });
            var second = new Map();
            second.layer_array.Add(new Layer());
            second.layer_array.Add(new Layer());
            var lamp = new LightSource() { light_id = "Lampe" };
            second.layer_array[1].light_array.Add(lamp);
            second.layer_array[1].sound_array.Add(new SoundSource() { sound_id = "vent" });
            second.layer_array[1].trigger_array.Add(new trigger() { trigger_id = "sortie" });
            second.layer_array[1].text_array.Add(new text_object() { text_id = "titre" });
            level.map_array.Add(first);
            level.map_array.Add(second);

            Assert.True(EditorUtilities.ObjectIdExist(level, "LAMPE"));
            Assert.True(EditorUtilities.ObjectIdExist(level, "porte1"));
            Assert.All(new[] { "VENT", "Sortie", "titre" }, id => Assert.True(EditorUtilities.ObjectIdExist(level, id)));
            // With lamp passed as the object to leave out, its own id no longer counts, and
            // nothing else carries Lampe, so the answer is false.
            Assert.False(EditorUtilities.ObjectIdExist(level, "lampe", lamp));
            Assert.False(EditorUtilities.ObjectIdExist(level, "fenetre"));
        }

        [Fact]
        public void CreateArchive_writes_the_folders_under_their_replacement_names()
        {
            // The GUID name keeps runs from sharing files, and export.zip sits in root, outside
            // both packed folders, so it never lands in its own archive.
            string root = Path.Combine(Path.GetTempPath(), "zip_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "maps", "monde1"));
            Directory.CreateDirectory(Path.Combine(root, "scripts"));
            File.WriteAllText(Path.Combine(root, "maps", "level1.bin"), "niveau");
            File.WriteAllText(Path.Combine(root, "maps", "monde1", "carte.bin"), "carte");
            File.WriteAllText(Path.Combine(root, "scripts", "main.lua"), "print(1)");
            string archive = Path.Combine(root, "export.zip");

            // Two folders but one replacement name: maps is stored as levels, and scripts has no
            // name at its index, so it keeps its own.
            ZipUtils.CreateArchive(archive, new List<string> { Path.Combine(root, "maps"), Path.Combine(root, "scripts") }, new List<string> { "levels" });

            using (var zip = new ZipFile(archive))
            {
                var names = zip.Cast<ZipEntry>().Select(e => e.Name).ToList();
                // A folder entry comes before its files, and its files before its subfolders, as
                // in levels/, levels/level1.bin, then levels/monde1/.
                Assert.Equal(new[] { "levels/", "levels/level1.bin", "levels/monde1/", "levels/monde1/carte.bin", "scripts/", "scripts/main.lua" }, names);
                using (var reader = new StreamReader(zip.GetInputStream(zip.GetEntry("levels/monde1/carte.bin"))))
                    Assert.Equal("carte", reader.ReadToEnd());
            }
            Directory.Delete(root, true);
        }
    }
}
