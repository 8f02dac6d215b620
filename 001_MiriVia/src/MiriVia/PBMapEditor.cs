/*
 * Reads Gale image files through the native galefile.dll library and turns their frames into
 * packed bitmaps. GaleReader holds one native handle, opened by OpenFile and released by
 * CloseFile, and its public methods other than OpenFile and GetFrame throw when no file is open.
 * GetPackedContent lays out all frames as a grid tile sheet. GetPackedAnimations lays them out as
 * a single-row strip and also fills an AnimationDef with frame numbers, delays, the loop flag and
 * contact points. Both draw each frame through FillBitmap, which composites one frame's visible
 * layers into its cell. AnimationDataHolder only groups lists and a colour-to-name map.
 */
using PBInterface;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Text;

namespace MiriVia
{
    using pb = PBInterface;
    using pb_animationdef = PBInterface.AnimationDef;

    /// <summary>
    /// Holds at most one open file at a time; opening another file closes the current one first.
    /// </summary>
    public class GaleReader
    {
        /// <summary>
        /// The native library is looked up through the platform's DLL search at the first call to
        /// any of the imports below.
        /// </summary>
        public const String galeLibPath = "galefile.dll";

        /// <summary>
        /// Native file handle. IntPtr.Zero means no file is open, and every open-file guard in the
        /// class compares the handle with zero.
        /// </summary>
        private IntPtr _galeHandle;
        private String _galFilePath;

        #region Import de la bibliothèque galefile.dll

        /// <summary>
        /// Every import uses the StdCall convention, and strings are passed as ANSI LPStr.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(galeLibPath, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        static extern IntPtr ggOpen([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]String apath);

        [System.Runtime.InteropServices.DllImport(galeLibPath, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        static extern int ggClose(IntPtr pFile);

        [System.Runtime.InteropServices.DllImport(galeLibPath, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        static extern UInt32 ggGetFrameCount(IntPtr pFile);

        /// <summary>
        /// The name functions write into a StringBuilder supplied by the caller, with len as its
        /// capacity; the callers in this class use 200.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(galeLibPath, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        static extern int ggGetFrameName(IntPtr pFile, int frameNo, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] System.Text.StringBuilder pName, int len);

        [System.Runtime.InteropServices.DllImport(galeLibPath, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        static extern int ggGetInfo(IntPtr pFile, int nID);

        [System.Runtime.InteropServices.DllImport(galeLibPath, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        static extern int ggGetFrameInfo(IntPtr pFile, int frameNo, int nID);

        [System.Runtime.InteropServices.DllImport(galeLibPath, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        static extern UInt32 ggGetLayerCount(IntPtr pFile, int frameNo);

        [System.Runtime.InteropServices.DllImport(galeLibPath, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        static extern int ggGetLayerInfo(IntPtr pFile, int frameNo, int layerNo, int nID);

        [System.Runtime.InteropServices.DllImport(galeLibPath, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        static extern int ggGetLayerName(IntPtr pFile, int frameNo, int layerNo, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] System.Text.StringBuilder pName, int len);

        [System.Runtime.InteropServices.DllImport(galeLibPath, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        static extern IntPtr ggGetBitmap(IntPtr pFile, int frameNo, int layerNo);

        [System.Runtime.InteropServices.DllImport(galeLibPath, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        static extern IntPtr ggGetAlphaChannel(IntPtr pFile, int frameNo, int layerNo);
        #endregion

        public bool FileOpened
        {
            get
            {
                return _galeHandle.ToInt32() != 0;
            }
        }

        public GaleReader()
        {

        }

        /// <summary>
        /// An open file is closed first, so a failure in that close throws before the new path is
        /// tried. If ggOpen fails, the handle stays zero and _galFilePath keeps its previous value.
        /// </summary>
        public void OpenFile(String galeFilePath)
        {   //On envoit le path Gal a la dll galefile.dll
            if (FileOpened)
                CloseFile();
            _galeHandle = ggOpen(galeFilePath);

            if (_galeHandle.ToInt32() == 0)
                throw new IOException("Erreur à l'ouverture du fichier " + galeFilePath);

            this._galFilePath = galeFilePath;
        }

        public void CloseFile()
        {
            if (_galeHandle.ToInt32() == 0)
                throw new Exception("Aucun fichier Gal ouvert !");

            // The handle is cleared after closing, so FileOpened turns false.
            int retVal = ggClose(_galeHandle);
            _galeHandle = IntPtr.Zero;

            // The handle was already cleared, so even when this throws the reader is closed and
            // OpenFile can be called again.
            if (retVal == 0)
                throw new Exception("Erreur à la fermeture du fichier Gal");
        }

        public UInt32 GetFrameCount()
        {
            if (_galeHandle.ToInt32() == 0)
                throw new Exception("Aucun fichier Gal ouvert !");

            return ggGetFrameCount(_galeHandle);
        }

        public float GetFrameDelay(int indexFrame)
        {
            if (_galeHandle.ToInt32() == 0)
                throw new Exception("Aucun fichier Gal ouvert !");

            const int GGINFO_DELAY = 2;

            // The native call returns an int, which is widened to float here.
            return ggGetFrameInfo(_galeHandle, indexFrame, GGINFO_DELAY);

        }

        /// <summary>
        /// Récupèr la couleur de Transparence de la couche
        /// </summary>
        /// <param name="indexFrame">N°de Frame de la couche</param>
        /// <param name="indexLayer">N° de la couche</param>
        /// <returns></returns>
        public int GetTransparentColor(int indexFrame, int indexLayer)
        {
            if (_galeHandle.ToInt32() == 0)
                throw new Exception("Aucun fichier Gal ouvert !");

            // GGINFO_COLOR has the same value 2 as GGINFO_DELAY, but it is passed to the layer
            // query instead of the frame query.
            const int GGINFO_COLOR = 2;

            return ggGetLayerInfo(_galeHandle, indexFrame, indexLayer, GGINFO_COLOR);
        }

        public int GetWidth()
        {
            if (_galeHandle.ToInt32() == 0)
                throw new Exception("Aucun fichier Gal ouvert !");

            const int GGINFO_WIDTH = 5;

            // This is the width of the whole image, as opposed to the per-frame and per-layer
            // queries.
            return ggGetInfo(_galeHandle, GGINFO_WIDTH);
        }

        public int GetHeight()
        {
            if (_galeHandle.ToInt32() == 0)
                throw new Exception("Aucun fichier Gal ouvert !");

            const int GGINFO_HEIGHT = 6;

            return ggGetInfo(_galeHandle, GGINFO_HEIGHT);
        }

        /// <summary>
        /// <note>Le tileset est une grille.
        /// C'est à dire que à par la première ligne, chaque ligne à le même nombre de sprites.
        /// </note>
        /// </summary>
        public Bitmap GetPackedContent(int tilesPerRow, int TILE_SIZE, int tile_height, int tile_space_offset = 0, Color? tile_space_color = null)
        {
            if(_galeHandle.ToInt32() == 0)
                throw new Exception("Aucun fichier Gal ouvert !");
            
            int finalWidth;
            
            int finalHeight = 0;
            var frame_count = ggGetFrameCount(_galeHandle);

            // -1 places all frames on a single row.
            if(tilesPerRow == -1)
            {
                tilesPerRow = (int)(frame_count);
            }

            // Single-row case, for example 3 frames with 16 x 16 tiles and an offset of 2: width
            // 3*16 + 4*2 = 56 and height 16 + 2*2 = 20. There is a gap before each tile, one after
            // the last tile, and one above and below the row.
            if (frame_count <= tilesPerRow)
            {
                finalWidth = (int)frame_count * TILE_SIZE;
                finalHeight = tile_height + tile_space_offset * 2;
                if(tile_space_offset != 0)
                {
                    finalWidth += (int)(frame_count + 1) * tile_space_offset;
                }
            }
            else
            {
                // On prend le max de tilePerRow,
                // et le nb de frame en plus si jamais c'est pas un multiple de TilePerRow
                finalWidth = tilesPerRow  * TILE_SIZE;
                // Example: 10 frames, 4 per row, 16 x 16 tiles and offset 2 give ceil(10/4) = 3
                // rows, a width of 4*16 + 5*2 = 74 and a height of 3*16 + 4*2 = 56. Two cells of
                // the last row stay empty.
                finalHeight = (int)Math.Ceiling((double)frame_count / (double)tilesPerRow) * tile_height;

                if (tile_space_offset != 0)
                {
                    finalWidth += (tilesPerRow + 1) * tile_space_offset;

                    var frame_count_tile_row = (int)Math.Ceiling((double)frame_count / (double)tilesPerRow);

                    finalHeight += (frame_count_tile_row + 1) * tile_space_offset;
                }
            }

            // With no frames, or a zero tile size, the method returns null instead of a bitmap.
            if (finalWidth == 0 || finalHeight == 0)
                return null;

            Bitmap outputBmp = new Bitmap(finalWidth, finalHeight);

            // White with alpha 0. It is also the colour FillBitmap writes for pixels that match
            // the frame's unique colour.
            Color FullTransparent = Color.FromArgb(0, Color.White);
            Color tile_space = tile_space_color == null ? FullTransparent : tile_space_color.Value;

            // Every pixel starts in the space colour, so gaps and unused cells keep it. FillBitmap
            // blends non-opaque layer pixels over what is already in the cell, so an opaque space
            // colour shows through the transparent parts of the frames.
            for (int x = 0; x < finalWidth; x++)
                for (int y = 0; y < finalHeight; y++)
                    outputBmp.SetPixel(x, y, tile_space);


            int tset_x = 0;
            int tset_y = 0;
            

            // Each frame first adds one gap to tset_x. FillBitmap then moves tset_x across the
            // tile and resets it to 0 after the last tile of a row, so every row again starts with
            // one gap. tset_y is recomputed from the frame index inside FillBitmap.
            for (int i = 0; i < frame_count; i++)
            {
                if (tile_space_offset != 0)
                {
                    tset_x += tile_space_offset;
                }
                // The returned contact-layer index is ignored here, so contact layers are simply
                // left out of the sheet. The gap is also passed as y_offset for vertical spacing.
                FillBitmap(outputBmp, i, i, TILE_SIZE, tile_height, tilesPerRow, ref tset_y, ref tset_x, FullTransparent, tile_space_offset);
            }
            return outputBmp;
        }

        /// <summary>
        /// Draws every visible layer of frame iFrame into its grid cell and returns the index of
        /// the visible layer named "contact", or -1 if there is none. The contact layer is not
        /// drawn. The layers are combined in the one cell, each over the ones before it. The row
        /// comes from iGlobalFrame / tile_per_row, and tset_x advances by TILE_SIZE for the frame.
        /// </summary>
        private int FillBitmap(Bitmap bmpToFill, int iFrame, int iGlobalFrame, int TILE_SIZE, int tile_height, int tile_per_row, ref int tset_y, ref int tset_x, Color FullTransparent, int y_offset = 0)
        {
            const int GGFRM_UNIQUE_COLOR = 1;
            // Set to true when the frame reports a unique colour, meaning any value other than -1.
            // Pixels in exactly that colour are then written as FullTransparent.
            bool fullTransparentFound = true;

            //Full transparent chez galext
            int uniqueColor = ggGetFrameInfo(_galeHandle, iFrame, GGFRM_UNIQUE_COLOR);
            Color color = new Color();

            //Si c'est pas transparent on recupère la couleur galext
            if (uniqueColor != -1)
            {
                // Example: 0xFF8000 becomes "FF8000", giving R 255, G 128 and B 0. The colour is
                // built with alpha 255, so only pixels that are fully opaque after the alpha merge
                // can match it.
                String colorHex = uniqueColor.ToString("X6");

                color = Color.FromArgb(Int32.Parse(colorHex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber), Int32.Parse(colorHex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber), Int32.Parse(colorHex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber));
            }
            else
            {
                fullTransparentFound = false;
            }
            int indexCalque = -1;
            // The cell's left x is saved so that each layer of the frame starts drawing there
            // again.
            int cell_x = tset_x;
            // The layer count is asked of the native library again on every pass.
            for (int i = 0; i < ggGetLayerCount(_galeHandle, iFrame); i++)
            {
                const int GGLAYER_VISIBLE = 1;
                // Hidden layers are skipped completely, so a hidden "contact" layer is neither
                // drawn nor reported.
                if (ggGetLayerInfo(_galeHandle, iFrame, i, GGLAYER_VISIBLE) != 0)
                {
                    System.Text.StringBuilder sb = new System.Text.StringBuilder(200);
                    ggGetLayerName(_galeHandle, iFrame, i, sb, 200);
                    // The name must match exactly. If several visible layers have this name, the
                    // index of the last one is returned.
                    if (sb.ToString() == "contact")
                    {
                        indexCalque = i;
                        continue;
                    }
                    IntPtr bmpPtr = ggGetBitmap(_galeHandle, iFrame, i);
                    if (bmpPtr.ToInt32() == 0)
                        throw new Exception("Impossible de lire le contenu de la frame " + iFrame.ToString());

                    Bitmap currentLayerBmp = System.Drawing.Image.FromHbitmap(bmpPtr);
                    Bitmap alphaBmp = null;

                    const int GGLAYER_OPACITY = 3;
                    const int GGLAYER_ALPHACOMP = 4;

                    int opacity = ggGetLayerInfo(_galeHandle, iFrame, i, GGLAYER_OPACITY);
                    int hasAlphaChannel = ggGetLayerInfo(_galeHandle, iFrame, i, GGLAYER_ALPHACOMP);

                    // The alpha channel comes back as a bitmap of its own, and its red component
                    // is used as each pixel's alpha.
                    if (hasAlphaChannel == 1) //Si il y a un canal alpha...
                    {
                        IntPtr alphaPtr = ggGetAlphaChannel(_galeHandle, iFrame, i);

                        alphaBmp = Image.FromHbitmap(alphaPtr);
                    }

                    // Every layer starts again at the frame's cell.
                    tset_x = cell_x;
                    //Si l'image depasse, on remonte en x de 1 tile
                    if (tset_x + TILE_SIZE > bmpToFill.Width)
                        tset_x = tset_x - TILE_SIZE;

                    for (int x = 0; x < TILE_SIZE; x++)
                    {
                        // The row comes from iGlobalFrame. With 4 frames per row, tile_height 16
                        // and y_offset 2, frame 5 is in row 1, whose top is at y 16 + 2*2 = 20.
                        int row = iGlobalFrame / tile_per_row;
                        tset_y = (row) * (tile_height);
                        if (y_offset != 0)
                        {
                            tset_y += (y_offset * (row + 1));
                        }
                        for (int y = 0; y < tile_height; y++)
                        {
                            Color colorPixel = currentLayerBmp.GetPixel(x, y);
                            //On merge le bitmap avec le canal alpha...
                            if (alphaBmp != null)
                            {
                                byte alphaCanal = alphaBmp.GetPixel(x, y).R;
                                colorPixel = Color.FromArgb(alphaCanal, colorPixel);
                            }

                            // Order of steps: the alpha channel is applied first, then the
                            // unique-colour test, and then a layer opacity other than 255 replaces
                            // the pixel's alpha instead of multiplying it.
                            if (fullTransparentFound)
                            {
                                if (colorPixel.ToArgb() == color.ToArgb())
                                    colorPixel = FullTransparent;
                                else
                                    if (opacity != 255)
                                    colorPixel = Color.FromArgb(opacity, colorPixel);
                            }
                            else
                                if (opacity != 255)
                                colorPixel = Color.FromArgb(opacity, colorPixel);

                            // A pixel that is not opaque is blended over the layers drawn before.
                            Color below = bmpToFill.GetPixel(tset_x, tset_y);
                            if (colorPixel.A != 255 && below.A != 0)
                            {
                                // Source-over blending. A red pixel with alpha 128 over opaque
                                // black gives belowWeight = 255*127/255 = 127, alpha 255 and R =
                                // 255*128/255 = 128. alpha cannot be 0 here: below.A is above 0,
                                // and a source alpha of 0 keeps the full below weight.
                                int belowWeight = below.A * (255 - colorPixel.A) / 255;
                                int alpha = colorPixel.A + belowWeight;
                                colorPixel = Color.FromArgb(alpha, (colorPixel.R * colorPixel.A + below.R * belowWeight) / alpha, (colorPixel.G * colorPixel.A + below.G * belowWeight) / alpha, (colorPixel.B * colorPixel.A + below.B * belowWeight) / alpha);
                            }

                            bmpToFill.SetPixel(tset_x, tset_y, colorPixel);
                            tset_y += 1;
                        }
                        // After the last column, tset_x is at cell_x + TILE_SIZE, which is where
                        // the next frame starts. tset_y is left at the bottom of the cell.
                        tset_x += 1;
                    }
                    // The managed copies are disposed after each layer, since a frame can have
                    // many layers.
                    currentLayerBmp.Dispose();
                    if (alphaBmp != null)
                        alphaBmp.Dispose();

                    //Si on atteind la tile_row max, on passe a la row suivant
                    if ((iFrame + 1) % tile_per_row == 0)
                        tset_x = 0; 
                }
            }
            return indexCalque;
        }

        /// <summary>
        /// Builds a one-row strip with frame i at x = i * TILE_SIZE and fills sAnimDef. frameOffset
        /// is added to each frame number, so the numbers start at frameOffset. contact_points_def
        /// maps a colour value 0xRRGGBB to an attach point name.
        /// </summary>
        public Bitmap GetPackedAnimations(int TILE_SIZE, int tile_height, int offsetx, int offsety, out AnimationDef sAnimDef, int frameOffset, Dictionary<int, string> contact_points_def)
        {
            if (_galeHandle.ToInt32() == 0)
                throw new Exception("Aucun fichier Gal ouvert !");

            uint frame_count = ggGetFrameCount(_galeHandle);

            sAnimDef = new AnimationDef();

            int finalWidth = 0;

            int finalHeight = 0;


            finalWidth = (int)frame_count * TILE_SIZE;
            finalHeight = tile_height;

            if (finalWidth == 0 || finalHeight == 0)
                return null;

            Bitmap outputBmp = new Bitmap(finalWidth, finalHeight);

            Color FullTransparent = Color.FromArgb(0, Color.White);
            for (int x = 0; x < finalWidth; x++)
                for (int y = 0; y < finalHeight; y++)
                    outputBmp.SetPixel(x, y, FullTransparent);

            int tset_x = 0;
            int tset_y = 0;

            StringBuilder sb = new StringBuilder(200);
            // Only the name of frame 0 is read, and it names the whole animation.
            ggGetFrameName(_galeHandle, 0, sb, 200);

            sAnimDef.width = TILE_SIZE;
            sAnimDef.height = tile_height;
            sAnimDef.offsetx = offsetx;
            sAnimDef.offsety = offsety;

            String name = sb.ToString();
            // Examples: "walk(noloop)" gives name "walk" with loop false, "run(x)" gives "run"
            // with loop true, and "idle" stays "idle" with loop true.
            int indexOfOption = name.LastIndexOf("(");
            sAnimDef.loop = !name.EndsWith("(noloop)");

            if (indexOfOption != -1)
                sAnimDef.name = name.Substring(0, indexOfOption);
            else
                sAnimDef.name = name;

            // For each attach point name, this keeps one entry per frame in frame order. Frames
            // without that colour get an entry with isnull set.
            Dictionary<String, List<Avector>> contact_points_list = new Dictionary<string, List<Avector>>();

            for (int i = 0; i < frame_count; i++)
            {
                sAnimDef.frames.Add(i + frameOffset);
                // tile_per_row is set to frame_count, so every frame lands on row 0 and tset_x
                // returns to 0 only after the last frame.
                int indexCalqueContact = FillBitmap(outputBmp, i, i, TILE_SIZE, tile_height, (int)frame_count, ref tset_y, ref tset_x, FullTransparent); //On rempli la bitmap

                // Frame info id 2 is the same id GetFrameDelay uses. The int delay is stored in
                // the float timesteps list.
                int delay = ggGetFrameInfo(_galeHandle, i, 2); //On recupère le delay...
                sAnimDef.timesteps.Add(delay);

                //S'il y a le calque de contact, on le traite
                if (indexCalqueContact != -1)
                {
                    IntPtr bmpPtr = ggGetBitmap(_galeHandle, i, indexCalqueContact); //On recupère la bmp du calque de contact

                    if (bmpPtr.ToInt32() == 0)
                        throw new Exception("Impossible de lire le contenu de la couche de points de contacts");

                    Bitmap contact_layer_bmp = System.Drawing.Image.FromHbitmap(bmpPtr);

                    //On recupère toute les couleurs de chaque pixels
                    for (int x = 0; x < contact_layer_bmp.Width; x++)
                    {
                        for (int y = 0; y < contact_layer_bmp.Height; y++)
                        {
                            Color pixel = contact_layer_bmp.GetPixel(x, y);
                            // Only RGB is used and alpha is ignored. For example, R 255, G 0, B 0
                            // gives "FF0000", which is 16711680, the value looked up in
                            // contact_points_def.
                            String hexstring = pixel.R.ToString("X2") + pixel.G.ToString("X2") + pixel.B.ToString("X2");
                            int decimal_val = Int32.Parse(hexstring, System.Globalization.NumberStyles.HexNumber);

                            //Si la conversion hexa (tmp) == une des couleurs de pc attribué dans la collection
                            if (contact_points_def.ContainsKey(decimal_val))
                            {
                                var pc_name = contact_points_def[decimal_val];

                                // Y is flipped so it counts up from the bottom: with a layer
                                // height of 32, the top row y 0 gives 32 and the bottom row gives
                                // 1. X is kept as is.
                                Avector v_point = new Avector() { X = x, Y = contact_layer_bmp.Height - y, isnull = false };

                                //Si le point de collision existe pas, on l'ajout et on attribu son premier point
                                if (!contact_points_list.ContainsKey(pc_name))
                                {
                                    List<Avector> collection = new List<Avector>() { v_point };
                                    
                                    contact_points_list.Add(pc_name, collection);
                                }
                                else
                                {
                                    // Every matching pixel adds a point, so a colour painted on
                                    // two pixels of the same frame adds two entries for that
                                    // frame.
                                    contact_points_list[pc_name].Add(v_point);
                                }

                            }
                        }
                    }
                    contact_layer_bmp.Dispose();
                }

                //Ensuite on complète les points de contact qui ont rien pour cette frame...
                foreach (var cpd_color in contact_points_def)
                {
                    //Si existe dans la param des colisions
                    if (contact_points_list.ContainsKey(cpd_color.Value))
                    {
                        //et que le count ne correspond pas aux frames
                        if (contact_points_list[cpd_color.Value].Count == i)
                        {
                            var v_point = new Avector() { isnull = true };
                            contact_points_list[cpd_color.Value].Add(v_point);
                        }
                    }
                    else
                    {
                        // This branch is reached only in frame 0, because after that pass every
                        // name already has a list.
                        var collection = new List<Avector>();
                        var v_point = new Avector() { isnull = true };
                        collection.Add(v_point);
                        contact_points_list.Add(cpd_color.Value, collection);
                    }
                }
            }

            // Turns the per-name lists into per-frame AnimPoints, so that
            // attachpoint_values[i].attachpointpos[k] is the point of attachpoint_id[k] in frame
            // i. The name order follows the enumeration of contact_points_def.Values.
            foreach(var cpidname in contact_points_def.Values)
            {
                var points = contact_points_list[cpidname];
                sAnimDef.attachpoint_id.Add(cpidname);

                // Throws when a name's list does not hold exactly one entry per frame, for example
                // after several pixels of one colour appeared in a single frame.
                if(sAnimDef.frames.Count != points.Count)
                {
                    throw new Exception("Le point de contact '" + cpidname +  "' n'a pas été définit sur chaque frame de l'animation '" + sAnimDef.name + "' !");
                }

                for (int i = 0; i < sAnimDef.frames.Count; ++i)
                {
                    AnimPoints anim_point = null;

                    // The first name creates the AnimPoints for each frame, and later names append
                    // to the same objects.
                    if (sAnimDef.attachpoint_values.Count == i)
                    {
                        anim_point = new AnimPoints();
                        sAnimDef.attachpoint_values.Add(anim_point);
                    }
                    else
                    {
                        anim_point = sAnimDef.attachpoint_values[i];
                    }
                    anim_point.attachpointpos.Add(points[i]);
                }
            }

            return outputBmp;
        }

        public Bitmap GetFrame(int frame)
        {
            // Returns layer 0 of the frame only, without the other layers, the alpha channel or
            // the unique-colour transparency that FillBitmap applies.
            IntPtr bmpPtr = ggGetBitmap(_galeHandle, frame, 0);

            if (bmpPtr.ToInt32() == 0)
                throw new Exception("Impossible de lire le contenu de la frame " + frame.ToString());

            return System.Drawing.Image.FromHbitmap(bmpPtr);
        }
    }

    /// <summary>
    /// A container with no behaviour of its own. contact_points has the same key and value types as
    /// the contact_points_def parameter of GetPackedAnimations.
    /// </summary>
    public class AnimationDataHolder
    {
        public List<String> file_list = new List<string>();
        public Dictionary<int, String> contact_points = new Dictionary<int, string>();
        public List<Avector> sprite_offset = new List<Avector>();
    }
}
