/*
 * Checks the protobuf-net contracts of PBpacker's messages by serializing them, reading them back
 * and, for entity, walking the raw bytes field by field. Write and Read round-trip through a
 * MemoryStream, and Fields lists each field number with its encoded value, which shows which
 * fields are written and how.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PBpacker;
using ProtoBuf;
using Xunit;

namespace PBpacker.Tests
{
    public class PBpackerContractTests
    {
        static byte[] Write<T>(T message)
        {
            using (var stream = new MemoryStream())
            {
                Serializer.Serialize(stream, message);
                return stream.ToArray();
            }
        }

        static T Read<T>(byte[] data)
        {
            using (var stream = new MemoryStream(data))
                return Serializer.Deserialize<T>(stream);
        }

        /// <summary>The field numbers on the wire, in order, with the raw bytes of each field.</summary>
        static List<(int field, byte[] bytes)> Fields(byte[] data)
        {
            var fields = new List<(int, byte[])>();
            using (var stream = new MemoryStream(data))
            using (var reader = ProtoReader.Create(stream, null, null))
            {
                int field;
                // ReadFieldHeader returns the next field number, or 0 at the end of the data.
                // Position then marks the value's start and SkipField moves past it, so the slice
                // between holds the value, with its length prefix for embedded messages.
                while ((field = reader.ReadFieldHeader()) > 0)
                {
                    long start = reader.Position;
                    reader.SkipField();
                    fields.Add((field, data.Skip((int)start).Take((int)(reader.Position - start)).ToArray()));
                }
            }
            return fields;
        }

        [Fact]
        public void A_pack_info_round_trips_with_its_textures_in_order()
        {
            var pack = new pack_info() { texture_pack_id = "tiles" };
            foreach (var (id, x, y) in new[] { ("grass.png", 0, 0), ("rock.png", 32, -16) })
                pack.texture_pack_list.Add(new pack_texture_info() { texture_id = id, texture_rectangle = new Wrectangle() { position = new Wvector() { X = x, Y = y }, width = 32, height = 16 } });

            var back = Read<pack_info>(Write(pack));

            Assert.Equal("tiles", back.texture_pack_id);
            // The list order and the negative Y both survive the round trip.
            Assert.Equal(new[] { ("grass.png", 0, 0, 32, 16), ("rock.png", 32, -16, 32, 16) },
                back.texture_pack_list.Select(t => (t.texture_id, t.texture_rectangle.position.X, t.texture_rectangle.position.Y, t.texture_rectangle.width, t.texture_rectangle.height)));
        }

        [Fact]
        public void An_entity_writes_zigzag_coordinates_required_zeros_and_no_default_optionals()
        {
            var ent = new entity() { entity_id = "door1", script_module = "", script_ctor = "", start_animation = "", tileset = "", editor_tileset = "", animation_file = "", position = new Wvector() { X = -1, Y = -2 } };

            var fields = Fields(Write(ent));

            // Fields 1 to 12 are all written, even with empty strings, while fields from 13 on are
            // left out at their defaults.
            Assert.Equal(Enumerable.Range(1, 12), fields.Select(f => f.field));
            // Field 8 is position: length 4, then tag 0x08 with 1 and tag 0x10 with 3, the zigzag
            // forms of -1 and -2.
            Assert.Equal(new byte[] { 4, 0x08, 0x01, 0x10, 0x03 }, fields[7].bytes);
            // Field 9 is written as a zero varint, even though zero is its default.
            Assert.Equal(new byte[] { 0 }, fields[8].bytes);

            ent.z_order = -3;
            ent.has_controller = true;
            fields = Fields(Write(ent));
            Assert.Equal(new[] { 13, 16 }, fields.Skip(12).Select(f => f.field));
            // Field 16 holds 5, which is -3 under the same zigzag coding.
            Assert.Equal(new byte[] { 5 }, fields[13].bytes);

            var back = Read<entity>(Write(ent));
            // Fields never written read back as false and 0.
            Assert.Equal((-1, -2, -3, true, false, 0), (back.position.X, back.position.Y, back.z_order, back.has_controller, back.no_collisions, back.offsetx));
        }
    }
}
