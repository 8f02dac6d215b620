/*
 * Round-trips a texture pack and one tilemap frame through a single file with protobuf-net. Both
 * objects are written as Base128 length-prefixed messages tagged 1 and 2, and the file is closed.
 * A fresh stream then reads them back in the same order, and the result is printed.
 */
using System;
using System.IO;
using ProtoBuf;
using PBpacker;

namespace PBpackerExample
{
    /// <summary>
    /// Writes a pack_info with two textures and a TilemapFrame with protobuf-net to the file given
    /// (pack_example.bin by default), reads them back and prints them.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // With no argument, the file is written to the working directory and overwritten on
            // each run, because File.Create truncates it.
            string path = args.Length > 0 ? args[0] : "pack_example.bin";

            pack_info pack = new pack_info() { texture_pack_id = "tiles" };
            pack.texture_pack_list.Add(new pack_texture_info() { texture_id = "grass.png", texture_rectangle = new Wrectangle() { position = new Wvector() { X = 0, Y = 0 }, width = 32, height = 32 } });
            // Negative coordinates such as Y = -16 are written and read back like any other value.
            pack.texture_pack_list.Add(new pack_texture_info() { texture_id = "rock.png", texture_rectangle = new Wrectangle() { position = new Wvector() { X = 32, Y = -16 }, width = 64, height = 16 } });
            TilemapFrame frame = new TilemapFrame() { time_step = 0.25f };
            frame.tile_update.Add(new TileInfo() { index = 3, id_tile = 7 });

            using (FileStream stream = File.Create(path))
            {
                // Each message carries its own length prefix, so two objects can share one stream.
                // The reads below use the same order and the same tags.
                Serializer.SerializeWithLengthPrefix(stream, pack, PrefixStyle.Base128, 1);
                Serializer.SerializeWithLengthPrefix(stream, frame, PrefixStyle.Base128, 2);
            }

            // The writing stream is already closed here, so every byte is on disk before the file
            // is reopened.
            using (FileStream stream = File.OpenRead(path))
            {
                pack = Serializer.DeserializeWithLengthPrefix<pack_info>(stream, PrefixStyle.Base128, 1);
                frame = Serializer.DeserializeWithLengthPrefix<TilemapFrame>(stream, PrefixStyle.Base128, 2);
            }

            Console.WriteLine("{0} ({1} bytes): pack {2}", path, new FileInfo(path).Length, pack.texture_pack_id);
            foreach (pack_texture_info texture in pack.texture_pack_list)
            {
                Wrectangle r = texture.texture_rectangle;
                Console.WriteLine("  {0} at ({1},{2}) {3}x{4}", texture.texture_id, r.position.X, r.position.Y, r.width, r.height);
            }
            Console.WriteLine("frame: time_step {0}", frame.time_step);
            foreach (TileInfo tile in frame.tile_update)
                Console.WriteLine("  tile {0} at index {1}", tile.id_tile, tile.index);
        }
    }
}
