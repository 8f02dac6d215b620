/*
 * Converts a game's asset folders into runtime output through three passes that share the exclude
 * list, the skip_png switch and the origWidth/origHeight fields. The first pass packs each static
 * .gal image into a PNG sprite sheet, following per-name options from export_config.txt. The
 * second pass reads pack_config.txt and anim_config.txt to group animated .gal files. It stacks
 * each group into one PNG and writes a protobuf-serialized .awf file with the frame and
 * contact-point data. The third pass copies plain asset files and Lua scripts into the output
 * folders. Every pass skips an output that is already at least as new as its sources.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Drawing;
using PBInterface;
using ProtoBuf;
using MiriVia;

namespace AnimationConverter
{
    class Program
    {
        /// <summary>
        /// Declared but not read in Main; the sheet width is capped through MAX_FRAME_PER_LINE
        /// instead.
        /// </summary>
        const int MAX_SIZE_PER_LINE = 512;
        /// <summary>
        /// Frames per sheet row in the static pass; it also sets the wrap width the merged sheet
        /// size is computed from.
        /// </summary>
        const int MAX_FRAME_PER_LINE = 16;
        /// <summary>
        /// Spacing passed to GaleReader.GetPackedContent; zero packs frames edge to edge, which the
        /// size arithmetic below assumes.
        /// </summary>
        const int TILE_SPACE = 0;
        /// <summary>
        /// Set only by a "*.png" line in the exclude file; when set, both conversion passes stop at
        /// once and .png files are not copied.
        /// </summary>
        static bool skip_png;

        /// <summary>
        /// Arguments in order: animated input folder, static input folder, graphics output folder,
        /// scripts output folder, and an optional exclude list; each of the first four must exist
        /// or Main prints a message and returns.
        /// </summary>
        static void Main(string[] args)
        {
            if(args.Length < 4)
            {
                Console.WriteLine("Invalid number of arguments, expected at least 4, provided : " + args.Length);
                return;
            }

            if(Directory.Exists(args[0]) == false)
            {
                Console.WriteLine("The animated assets input directory provided doesn't exist ! {0}", args[0]);
                return;
            }

            if(Directory.Exists(args[1]) == false)
            {
                Console.WriteLine("The static assets input directory provided doesn't exist ! {0}", args[1]);
                return;
            }

            if(Directory.Exists(args[2]) == false)
            {
                Console.WriteLine("The assets output directory provided doesn't exist ! {0}", args[2]);
                return;
            }

            if(Directory.Exists(args[3]) == false)
            {
                Console.WriteLine("The scripts output directory provided doesn't exist ! {0}", args[3]);
                return;
            }

            // Holds bare file names for the static and copy passes, and config keys for the
            // animated pass, so one entry can exclude either kind.
            List<string> excluded_files_from_convert = new List<string>();
            if(args.Length > 4)
            {
                if(File.Exists(args[4]))
                {
                    TextReader tr_exclude = new StreamReader(args[4]);
                    while (tr_exclude.Peek() != -1)
                    {
                        string excluded_file = tr_exclude.ReadLine();

                        // Lines starting with "--" are comments in this file and in all three
                        // config files read below.
                        if(excluded_file.StartsWith("--") == false)
                        {
                            // The wildcard entry is matched literally and still added to the list,
                            // where it matches no real file name.
                            if(excluded_file == "*.png")
                            {
                                skip_png = true;
                            }

                            excluded_files_from_convert.Add(excluded_file);
                        }
                    }
                    tr_exclude.Close();
                }
                else
                {
                    Console.WriteLine("The exclude file provided is not valid! {0}", args[4]);
                }
            }

            string output_gfx_folder = args[2];
            string output_scripts_folder = args[3];
            string input_static_folder = args[1];
            string input_animated_folder = args[0];

            int total_png = 0;
            int total_anim = 0;
            int total_awf = 0;

            // These hold the frame size of the most recently opened .gal file and carry over
            // between groups, so the sheet size below uses the last file read.
            int origWidth = 0;
            int origHeight = 0;

            // find all groups of gal animation files
            Dictionary<string, List<string>> gal_image_list = new Dictionary<string, List<string>>();
            // Maps an asset name to its options, e.g. "hero=power_of_2,one_line" gives "hero" the
            // list ["power_of_2","one_line"].
            Dictionary<string, List<string>> export_settings_list = new Dictionary<string, List<string>>();

            TextReader tr_config = new StreamReader(Path.Combine(input_static_folder, "export_config.txt"));
            while (tr_config.Peek() != -1)
            {
                string conf = tr_config.ReadLine();
                if (conf.StartsWith("--") == false)
                {
                    // A non-comment line without '=' gives IndexOf -1, and Substring then throws;
                    // a repeated key makes Dictionary.Add throw.
                    string key = conf.Substring(0, conf.IndexOf('='));
                    export_settings_list.Add(key, new List<string>());

                    string[] param_list = conf.Substring(conf.IndexOf('=')+1).Split(',');
                    foreach (string param in param_list)
                    {
                        export_settings_list[key].Add(param);
                    }
                }
            }
            tr_config.Close();

            // Each static .gal file becomes its own group, keyed by its name without extension,
            // with a list holding that one path.
            foreach (string file in Directory.GetFiles(input_static_folder, "*.gal"))
            {
                if (skip_png)
                    break;

                FileInfo fi = new FileInfo(file);
                if (excluded_files_from_convert.Contains(fi.Name))
                    continue;
             
                // LastIndexOf keeps inner dots, so "ui.button.gal" is keyed as "ui.button".
                string name = fi.Name.Substring(0, fi.Name.LastIndexOf('.'));
                gal_image_list.Add(name, new List<string>());
                gal_image_list[name].Add(file);
                
            }
            
            foreach(KeyValuePair<string, List<string>> kvp in gal_image_list)
            {
                if (skip_png)
                    break;

                GaleReader gr = new GaleReader();
                string local_name = kvp.Key;
           
                List<Bitmap> img_list = new List<Bitmap>(kvp.Value.Count);
                int total_img_used = 0;

                string target_file = kvp.Key;
                target_file += ".png";

                string target_file_path = Path.Combine(output_gfx_folder, target_file);

                // skip the generation if output png already exist and is newer than source file
                if (File.Exists(target_file_path))
                {
                    // The newest source write time is compared with the PNG; starting at MinValue
                    // makes any real file time larger.
                    DateTime latest_write_time = DateTime.MinValue;
                    FileInfo fi_target_file_path = new FileInfo(target_file_path);
                    foreach (string file in kvp.Value)
                    {
                        FileInfo fi = new FileInfo(file);
                        if (fi.LastWriteTimeUtc > latest_write_time)
                            latest_write_time = fi.LastWriteTimeUtc;
                    }
             
                    // Equal times also count as up to date, so a sheet written in the same tick as
                    // its source is not rebuilt.
                    if (fi_target_file_path.LastWriteTimeUtc >= latest_write_time)
                        continue;
                }
       

                foreach (string imgfile in kvp.Value)
                {
                    try
                    {
                        gr.OpenFile(imgfile);

                        origWidth = gr.GetWidth();
                        origHeight = gr.GetHeight();

                        // -1 asks GetPackedContent to put all frames in a single row instead of
                        // wrapping every 16.
                        int maxFramePerLine = MAX_FRAME_PER_LINE;
                        if (export_settings_list.ContainsKey(local_name) && export_settings_list[local_name].Contains("one_line"))
                        {
                            maxFramePerLine = -1;
                        }

                        // Merge into new bitmap
                        Bitmap res = gr.GetPackedContent(maxFramePerLine, origWidth, origHeight, TILE_SPACE);
                        img_list.Add(res);
                  
                        // Counts the frames packed into the sheet, whatever its layout: a single
                        // row, one_line, or several rows of MAX_FRAME_PER_LINE.
                        total_img_used += (int)gr.GetFrameCount();
                     
                    }
                    catch (System.Exception e)
                    {
                        // A failing file is reported and skipped, so its frames are not counted
                        // and the rest of the group still gets written.
                        Console.Out.WriteLine(e.ToString());
                    }
                    finally
                    {
                        // Closing in finally lets the same reader open the next file even after an
                        // exception.
                        if (gr.FileOpened == true)
                            gr.CloseFile();

                    }
                }

                // A group whose files all failed has nothing to write.
                if (img_list.Count == 0)
                    continue;

                // The computed sheet size is used only when several bitmaps are merged; a single
                // bitmap keeps its own size.
                int width = 0;
                int height = 0;
                // Example with 32x32 frames: 5 frames give 160x32; 20 frames give 16*32 = 512 wide
                // and ceil(20/16) = 2 rows, so 64 high.
                if (total_img_used < MAX_FRAME_PER_LINE)
                {
                    width = origWidth * total_img_used;
                    height = origHeight;
                }
                else
                {
                    width = origWidth * MAX_FRAME_PER_LINE;
                    height = (int)Math.Ceiling((double)total_img_used / MAX_FRAME_PER_LINE) * origHeight;
                }

                Bitmap final_image = null;

                // With one bitmap, the code below works from that bitmap's own height, not the
                // computed height.
                if (img_list.Count > 1)
                {          
                    if(export_settings_list.ContainsKey(local_name) && export_settings_list[local_name].Contains("power_of_2"))
                    {
                        // making sure height is power of 2
                        if (height == 0 || ((height & (height - 1)) != 0))
                        {
                            // Rounds up to the next power of two by smearing the top set bit into
                            // every lower bit: 96 becomes 95, then 127 after the ORs, then 128.
                            // Zero becomes -1, stays -1 under the ORs, and returns to 0.
                            height--;
                            height |= height >> 1;
                            height |= height >> 2;
                            height |= height >> 4;
                            height |= height >> 8;
                            height |= height >> 16;
                            height++;
                        }
                    }

                    // The merge gets both the sheet size and the frame size, so it can place each
                    // packed bitmap on the frame grid.
                    final_image = BitmapUtilities.MergeBitmaps(img_list.ToArray(), width, height, origWidth, origHeight);

                }
                else
                {
                    if (export_settings_list.ContainsKey(local_name) && export_settings_list[local_name].Contains("power_of_2"))
                    {
                        // making sure height is power of 2
                        int final_height = img_list[0].Height;
                        // A height that is already a power of two (and nonzero) is kept as is,
                        // with no copy made.
                        if (final_height == 0 || ((final_height & (final_height - 1)) != 0))
                        {
                            final_height--;
                            final_height |= final_height >> 1;
                            final_height |= final_height >> 2;
                            final_height |= final_height >> 4;
                            final_height |= final_height >> 8;
                            final_height |= final_height >> 16;
                            final_height++;

                            // The original is drawn at its own size at the top-left, so the added
                            // rows at the bottom stay as the new bitmap's initial pixels.
                            final_image = new Bitmap(img_list[0].Width, final_height);
                            Graphics gr2 = Graphics.FromImage(final_image);
                            gr2.DrawImage(img_list[0], 0, 0, img_list[0].Width, img_list[0].Height);
                            gr2.Dispose();

                        }
                        else
                        {
                            final_image = img_list[0];
                        }
                       
                    }
                    else
                    {
                        final_image = img_list[0];
                    }
                   
                }
       
                // save to a PNG file at the output folder 
                using (FileStream outstream = File.Create(target_file_path))
                {
                    // total_png counts every PNG written in all passes, including the duplicate
                    // sheets.
                    final_image.Save(outstream, System.Drawing.Imaging.ImageFormat.Png);
                    total_png++;
                }

                // duplicate vertically spritesheet in case animation need it to contain collision info (pac)
                if (export_settings_list.ContainsKey(local_name) && export_settings_list[local_name].Contains("duplicate_vertical"))
                {
                    // One frame wide and one frame high per frame used. The loops below copy each
                    // frame unrotated into a single column starting at the top-left, taking frames
                    // from the sheet left to right and then row by row.
                    Bitmap final_image_duplicate = new Bitmap(origWidth, origHeight * total_img_used);

                    // The write position in the one-column output; x runs across one frame width
                    // and y moves down one frame height per frame.
                    int final_image_duplicate_x = 0;
                    int final_image_duplicate_y = 0;

                    // The top-left corner of the frame being read from the sheet.
                    int final_image_x = 0;
                    int final_image_y = 0;

                    for (int i = 0; i < total_img_used; i++)
                    {
                        for(int x = final_image_x ; x < final_image_x + origWidth ; x++)
                        {
                            for(int y = final_image_y ; y< final_image_y + origHeight; y++)
                            {

                                // Copies one pixel column of the frame; the post-increment moves
                                // down one row per pixel.
                                final_image_duplicate.SetPixel(final_image_duplicate_x, final_image_duplicate_y++, final_image.GetPixel(x, y));
                            }

                            final_image_duplicate_x++;
                            // Returns to the top of the current output frame, ready for the next
                            // column.
                            final_image_duplicate_y -= origHeight;
                        }

                        // Moves right while another full frame fits, otherwise wraps to the next
                        // row. With a 512-wide sheet of 32-wide frames, x=448 moves on to 480, and
                        // x=480 wraps because 512 is not less than 512.
                        if(final_image_x + origWidth < final_image.Width)
                        {
                            final_image_x += origWidth;
                        }
                        else
                        {
                            final_image_x = 0;
                            final_image_y += origHeight;
                        }

                        // After a frame, x returns to column 0 and y drops one frame height, so
                        // frame i lands at y = i * origHeight.
                        final_image_duplicate_x -= origWidth;
                        final_image_duplicate_y += origHeight;
                      
                    }
                
                    // The column copy gets its own file next to the sheet, named with a
                    // "_duplicate" suffix.
                    string duplicate_target_file = kvp.Key + "_duplicate.png";

                    string duplicate_target_file_path = Path.Combine(output_gfx_folder, duplicate_target_file);

                    using (FileStream outstream = File.Create(duplicate_target_file_path))
                    {
                        final_image_duplicate.Save(outstream, System.Drawing.Imaging.ImageFormat.Png);
                        total_png++;
                    }
                    final_image_duplicate.Dispose();
                }

                final_image.Dispose();
                foreach (Bitmap img in img_list)
                    img.Dispose();
           
            }
           
            
            // Maps an animation name to its source files, per-file sprite offsets and contact
            // points, filled from pack_config.txt and anim_config.txt.
            Dictionary<string, AnimationDataHolder> animation_png_list = new Dictionary<string, AnimationDataHolder>();
          
            TextReader tr = new StreamReader(Path.Combine(input_animated_folder, "pack_config.txt"));

            while (tr.Peek() != -1)
            {
                string line = tr.ReadLine();
                if (line.StartsWith("--") == false)
                {
                    // The key is compared against the exclude list as a whole name, so an excluded
                    // animation never gets an entry.
                    string key = line.Substring(0, line.IndexOf('='));
                    if (excluded_files_from_convert.Contains(key))
                        continue;

                    // A repeated key throws here. Split always returns at least one element, so
                    // every entry gets at least one file.
                    animation_png_list.Add(key, new AnimationDataHolder());
                    // Each value is a file name with an optional offset, e.g.
                    // "walk.gal(x=4:y=-2)".
                    string[] values_set = line.Substring(line.IndexOf('=') + 1).Split(',');
                    foreach (string raw_val in values_set)
                    {
                        Avector offset = new Avector();
                        string val = raw_val;
                        // A value without parentheses keeps the Avector default offset.
                        if(raw_val.Contains('('))
                        {
                            // offset specified
                            int x_startOffset = raw_val.IndexOf('(') + 1;
                            int y_endOffset = raw_val.IndexOf(')');
                            string offset_def = raw_val.Substring(x_startOffset, y_endOffset - x_startOffset);
                            // Parameters are split by ':' and matched on their first letter; one
                            // that starts with neither 'x' nor 'y' is ignored.
                            string[] params_list = offset_def.Split(':');
                            foreach(string param in params_list)
                            {
                                if(param[0] == 'x')
                                {
                                    offset.X = Int32.Parse(param.Substring(param.IndexOf('=') + 1));
                                }

                                if (param[0] == 'y')
                                {
                                    offset.Y = Int32.Parse(param.Substring(param.IndexOf('=') + 1));
                                }
                            }

                            // Cuts the name just before '(', so "walk.gal(x=4:y=-2)" gives
                            // "walk.gal".
                            val = raw_val.Substring(0, x_startOffset - 1);

                        }

                        // The file list and the offset list are appended together, so index i in
                        // one matches index i in the other.
                        animation_png_list[key].file_list.Add(Path.Combine(input_animated_folder, val));
                        animation_png_list[key].sprite_offset.Add(offset);
                    }
                }
            }
            tr.Close();

            tr = new StreamReader(Path.Combine(input_animated_folder, "anim_config.txt"));
            while (tr.Peek() != -1)
            {
                string line = tr.ReadLine();
                if(line.StartsWith("--") == false)
                {
                    // Format is name=[point=frame,...], with the frame written in hex.
                    string key = line.Substring(0, line.IndexOf('='));
                    if (excluded_files_from_convert.Contains(key))
                        continue;

                    // Names with no pack_config entry are ignored.
                    if(animation_png_list.ContainsKey(key))
                    {
                        int start_anim_info = line.IndexOf('[')+1;
                        // Takes the text between the first '[' and the last ']'.
                        string raw_anim_info = line.Substring(start_anim_info, line.LastIndexOf(']') - start_anim_info);
                        string[] values_set = raw_anim_info.Split(',');
                        foreach (string val in values_set)
                        {
                            string cp_val = val.Substring(0, val.IndexOf('='));
                            string frame_val = val.Substring(val.IndexOf('=')+1);

                            // Maps the frame number to the point name, so "hit=1A" stores frame 26
                            // as "hit".
                            animation_png_list[key].contact_points.Add(Convert.ToInt32(frame_val, 16), cp_val);
                        }
                    }
                }
            }
            tr.Close();

            // Each animation becomes one vertically stacked PNG plus an .awf file describing its
            // frames.
            foreach(KeyValuePair<string,AnimationDataHolder> kvp in animation_png_list)
            {
                // we are not converting anymore, don't spend more time going through animated assets
                if (skip_png)
                    break;

                AnimationList alist = new AnimationList();
                alist.id = kvp.Key;
                GaleReader gr = new GaleReader();
                List<Bitmap> img_list = new List<Bitmap>(kvp.Value.file_list.Count);
                // A running frame index across all files of the animation, so the frame numbers in
                // the second file continue after the first.
                int curFrame = 0;
                // merge all of them into 1 big png
                // then save all animation info into protobuff

                string target_file = kvp.Key;
                target_file += ".png";

                string target_anim_file = kvp.Key;
                target_anim_file += ".awf";

                string target_file_path = Path.Combine(output_gfx_folder, target_file);
                string target_anim_file_path = Path.Combine(output_gfx_folder, target_anim_file);

                // skip the generation if output png and awf already exist and is newer than source file
                if (File.Exists(target_file_path) && File.Exists(target_anim_file_path))
                {
                    DateTime latest_write_time = DateTime.MinValue;
                    FileInfo fi_target_file_path = new FileInfo(target_file_path);
                    FileInfo fi_target_anim_file_path = new FileInfo(target_anim_file_path);
                    foreach (string file in kvp.Value.file_list)
                    {
                        FileInfo fi = new FileInfo(file);
                        if (fi.LastWriteTimeUtc > latest_write_time)
                            latest_write_time = fi.LastWriteTimeUtc;
                    }

                    if (fi_target_file_path.LastWriteTimeUtc >= latest_write_time && fi_target_anim_file_path.LastWriteTimeUtc >= latest_write_time)
                        continue;
                }

                // The final sheet is as wide as the widest strip and as tall as all strips
                // together.
                int width_max_animated = 0; // need to find the largest width
                int height_max_animated = 0;   // need to find the largest height

                // Passed as the strip's position in the stacked sheet; the width stays 0 because
                // strips are stacked at the left edge.
                int currentViewWidth = 0;
                int currentViewHeight = 0;

                for (int i = 0; i < kvp.Value.file_list.Count; i++ )
                {
                    AnimationDef act;

                    // Unlike the static pass, there is no try here, so a failing file ends the
                    // whole run.
                    gr.OpenFile(kvp.Value.file_list[i]);
                    origWidth = gr.GetWidth();
                    origHeight = gr.GetHeight();

                    // Contact points are keyed by the global frame index, which is why curFrame is
                    // passed in.
                    Bitmap imgNew = gr.GetPackedAnimations(origWidth, origHeight, currentViewWidth, currentViewHeight, out act, curFrame, kvp.Value.contact_points);

                    // populate protobuff with animation def
                    curFrame += act.frames.Count;

                    // Offsets are read by the same index as the file, matching how pack_config
                    // filled both lists.
                    act.sprite_offsetx = kvp.Value.sprite_offset[i].X;
                    act.sprite_offsety = kvp.Value.sprite_offset[i].Y;

                    alist.anim_array.Add(act);

                    // Merge into new bitmap
                    img_list.Add(imgNew);
                    total_anim++;

                    if(width_max_animated < imgNew.Width)
                    {
                        width_max_animated = imgNew.Width;
                    }

                    // Example: strips of 128x32 and 96x64 give a 128x96 sheet, with the second
                    // strip starting at y=32.
                    height_max_animated += imgNew.Height;

                    // The next strip's top edge is the total height of the strips placed so far.
                    currentViewHeight += imgNew.Height;

                    if (gr.FileOpened)
                        gr.CloseFile();
                }

                Bitmap final_image = null;

                // Unlike the static merge, this one gets the animation definitions, which hold
                // where each strip goes.
                if (img_list.Count > 1)
                {
                    // !! width_max_animated, height_max_animated for image vertical stack
                    final_image = BitmapUtilities.MergeBitmaps(img_list.ToArray(), width_max_animated, height_max_animated, alist.anim_array);
                }
                else
                {
                    // A single file's strip is written as is.
                    final_image = img_list[0];
                }

                // save png
                using (FileStream outstream = File.Create(target_file_path))
                {
                    final_image.Save(outstream, System.Drawing.Imaging.ImageFormat.Png);
                    total_png++;
                }

                // save animation info
                using (FileStream outstreamAWF = File.Create(target_anim_file_path))
                {
                    // protobuf-net writes the whole animation list, with frames, sprite offsets
                    // and contact points, as the .awf file.
                    Serializer.Serialize<AnimationList>(outstreamAWF, alist);
                    total_awf++;
                }

                final_image.Dispose();
                foreach (Bitmap img in img_list)
                    img.Dispose();

            }

            Console.WriteLine("Wrote " + total_png + " png tileset, " + total_anim + " animation info in " + total_awf + " file(s)");

            int total_file = 0;
            int total_scripts = 0;

            // Copy files to gfx and scripts folder
            List<string> files = Directory.GetFiles(input_static_folder, "*.*").Where(file => file.ToLower().EndsWith("lwf") || file.ToLower().EndsWith("lua") || file.ToLower().EndsWith("ttf") || file.ToLower().EndsWith("ogg") || file.ToLower().EndsWith("shad") || file.ToLower().EndsWith("png") || file.ToLower().EndsWith("pack") || file.ToLower().EndsWith("db") || file.ToLower().EndsWith("wav")).ToList();
            foreach (string file in files)
            {
                FileInfo fi = new FileInfo(file);
                if (excluded_files_from_convert.Contains(fi.Name))
                    continue;

                string destination = Path.Combine(output_gfx_folder, fi.Name);
                // Lua scripts go to the scripts folder; every other matched file goes to the
                // graphics folder.
                if (fi.Extension == ".lua")
                    destination = Path.Combine(output_scripts_folder, fi.Name);

                // skip copy already converted png
                if (skip_png && fi.Extension == ".png")
                    continue;

                // same timestamp check here as well, only copy if source is newest
                if(File.Exists(destination))
                {
                    FileInfo fi_dest = new FileInfo(destination);
                    // As in the conversion passes, a destination as new as its source is left
                    // alone.
                    if (fi_dest.LastWriteTimeUtc >= fi.LastWriteTimeUtc)
                        continue;

                    // Waits, yielding the thread, until the existing file can be opened, so the
                    // overwrite does not fail on a file in use.
                    while (BitmapUtilities.IsFileLocked(fi_dest)) { Thread.Yield(); }
                }

                // Overwrite is allowed because an older destination has already been found.
                File.Copy(file, destination, true);

                if (fi.Extension == ".lua")
                    total_scripts++;
                else
                    total_file++;
            }

            Console.WriteLine("Wrote {0} asset(s) in output directory {1}", total_file, output_gfx_folder);
            Console.WriteLine("Wrote {0} scripts(s) in output directory {1}", total_scripts, output_scripts_folder);

        }
    }
}
