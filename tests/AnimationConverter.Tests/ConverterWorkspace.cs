using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;

namespace AnimationConverter.Tests
{
    /// <summary>
    /// The four folders AnimationConverter reads and writes, its config files, stand-in .gal
    /// files with their PNGs, and a run of AnimationConverter.exe under Mono as its users start it.
    /// </summary>
    public sealed class ConverterWorkspace : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "conv_" + Guid.NewGuid().ToString("N"));
        public string Anim => Path.Combine(Root, "anim");
        public string Static => Path.Combine(Root, "static");
        public string Gfx => Path.Combine(Root, "gfx");
        public string Scripts => Path.Combine(Root, "scripts");

        public ConverterWorkspace()
        {
            foreach (var dir in new[] { Anim, Static, Gfx, Scripts })
                Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(Static, "export_config.txt"), "-- name=settings\n");
            File.WriteAllText(Path.Combine(Anim, "pack_config.txt"), "-- key=files\n");
            File.WriteAllText(Path.Combine(Anim, "anim_config.txt"), "-- key=[point=colour]\n");
        }

        public static Color FrameColor(int frame) => Color.FromArgb(255, (20 + frame * 5) % 256, (200 + frame * 3) % 256, 100);

        /// <summary>
        /// Writes a .gal of square frames of one colour each (FrameColor of the frame number plus
        /// colourOffset), under dir, with its PNGs in a "src" subfolder. contactAt puts a "contact"
        /// layer with a red pixel at each point it returns for the frame number (none for null).
        /// </summary>
        public string Gal(string dir, string name, int frames, int size = 8, string frameName = null, int colourOffset = 0, Func<int, Point[]> contactAt = null)
        {
            Directory.CreateDirectory(Path.Combine(dir, "src"));
            var lines = new System.Text.StringBuilder();
            for (int i = 0; i < frames; i++)
            {
                string png = $"src/{name}_{i}.png";
                Png(Path.Combine(dir, png), size, size, FrameColor(i + colourOffset));
                lines.AppendLine($"frame {frameName ?? name} {(i + 1) * 50} -1");
                lines.AppendLine($"layer main 1 255 -1 {png}");
                Point[] contact = contactAt?.Invoke(i);
                if (contact != null)
                {
                    string contactPng = $"src/{name}_{i}_contact.png";
                    using (var bmp = new Bitmap(size, size))
                    {
                        foreach (var point in contact)
                            bmp.SetPixel(point.X, point.Y, Color.Red);
                        bmp.Save(Path.Combine(dir, contactPng));
                    }
                    lines.AppendLine($"layer contact 1 255 -1 {contactPng}");
                }
            }
            string path = Path.Combine(dir, name + ".gal");
            File.WriteAllText(path, lines.ToString());
            return path;
        }

        public static void Png(string path, int width, int height, Color color)
        {
            using (var bmp = new Bitmap(width, height))
            {
                for (int x = 0; x < width; x++)
                    for (int y = 0; y < height; y++)
                        bmp.SetPixel(x, y, color);
                bmp.Save(path);
            }
        }

        public static Bitmap Load(string path)
        {
            using (var stream = File.OpenRead(path))
                return new Bitmap(stream);
        }

        /// <summary>Runs the converter on the four folders, then any extra arguments.</summary>
        public Result Run(params string[] extra) => Exec(new[] { Anim, Static, Gfx, Scripts }.Concat(extra).ToArray());

        public static Result Exec(params string[] args)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AnimationConverter.exe");
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (var process = Process.Start(info))
            {
                var stderr = process.StandardError.ReadToEndAsync();
                string stdout = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return new Result { ExitCode = process.ExitCode, Output = stdout, Error = stderr.Result };
            }
        }

        public class Result
        {
            public int ExitCode;
            public string Output;
            public string Error;
        }

        public void Dispose()
        {
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }
}
