/*
 * Pixel helpers for tilesets. They flatten a bitmap to RGBA bytes, cut a tile out of a bitmap, and
 * paste the tiles of several bitmaps into one output image. Pasting either wraps at a fixed tile
 * size or puts each bitmap on its own strip, with tile sizes taken from animation definitions.
 * Both MergeBitmaps overloads call GetTilePixels for each source tile and copy its pixels one at a
 * time with GetPixel and SetPixel. IsFileLocked is a separate check that tries to open a file
 * exclusively.
 */
using System.IO;
using System.Windows.Forms;
using PBInterface;
using System.Collections.Generic;
using MiriVia.Properties;
using ProtoBuf;
using System.Linq;
using System.Drawing;
using System.Security.Cryptography;

namespace MiriVia
{
    public static class BitmapUtilities
    {
        /// <summary>
        /// Bytes per pixel in GetBitmapContent: R, G, B, A.
        /// </summary>
        private const short pixelSize = 4;

        #region Bitmap utilities

        /// <summary>
        /// Writes rows from the top, each left to right, at four bytes per pixel in R, G, B, A
        /// order; a 2x2 bitmap gives 16 bytes.
        /// </summary>
        public static byte[] GetBitmapContent(Bitmap tilesetBitmap)
        {
            int totalSize = tilesetBitmap.Width * tilesetBitmap.Height * pixelSize;
            byte[] data = new byte[totalSize];
            int SubCursor = 0;
            for (int j = 0; j < tilesetBitmap.Height; j++)
                for (int i = 0; i < tilesetBitmap.Width; i++)
                {
                    data[SubCursor + 0] = tilesetBitmap.GetPixel(i, j).R;
                    data[SubCursor + 1] = tilesetBitmap.GetPixel(i, j).G;
                    data[SubCursor + 2] = tilesetBitmap.GetPixel(i, j).B;
                    data[SubCursor + 3] = tilesetBitmap.GetPixel(i, j).A;
                    SubCursor += pixelSize;
                }
            return data;
        }

        /// <summary>
        /// Cut sprite with specific width & height
        /// </summary>
        static public Color[] GetTilePixels(Bitmap bmp, int StartX, int StartY, int TILE_SIZE, int tile_height)
        {
            // Pixels come out row by row, top row first, TILE_SIZE wide and tile_height tall. The
            // area must lie inside bmp, since GetPixel throws outside it.
            List<Color> pixels = new List<Color>(TILE_SIZE * tile_height);

            for (int y = StartY; y < StartY + tile_height; y++)
                for (int x = StartX; x < StartX + TILE_SIZE; x++)
                    pixels.Add(bmp.GetPixel(x, y));

            return pixels.ToArray();
        }

        /// <summary>
        /// Cuts each source bitmap into tiles in reading order and places the tiles in reading
        /// order in a width by height output, where (curposx, curposy) is the top-left of the next
        /// slot. Example with 16-pixel tiles and width 48: the slots go (0,0), (16,0), (32,0), then
        /// (0,16).
        /// </summary>
        public static Bitmap MergeBitmaps(Bitmap[] bitmapArray, int width, int height, int TILE_SIZE, int tile_height)
        {
            Bitmap output = new Bitmap(width, height);
            int curposx = 0;
            int curposy = 0;

            foreach (Bitmap curbmp in bitmapArray)
            {
                int xCpt = 0;
                int yCpt = 0;
                // Source sizes must be whole multiples of the tile size, or GetTilePixels reads
                // past the edge.
                while (yCpt < curbmp.Height && xCpt < curbmp.Width)
                {
                    Color[] readPixels = GetTilePixels(curbmp, xCpt, yCpt, TILE_SIZE, tile_height);
                    xCpt += TILE_SIZE;
                    if (xCpt >= curbmp.Width)
                    {
                        yCpt += tile_height;
                        xCpt = 0;
                    }
                    // subEnd is the slot's right edge. Each time x reaches it, y moves down one
                    // line and x returns to the slot's left edge.
                    int subEnd = curposx + TILE_SIZE;

                    for (int i = 0; i < readPixels.Length; i++)
                    {
                        output.SetPixel(curposx, curposy, readPixels[i]);
                        curposx++;
                        if (curposx >= subEnd)
                        {
                            curposy++;
                            curposx = subEnd - TILE_SIZE;
                        }
                    }
                    // Returns to the slot's top row, then moves one slot to the right.
                    curposy -= tile_height;
                    curposx += TILE_SIZE;
                    if (curposx >= output.Width)
                    {
                        curposx = 0;
                        curposy += tile_height;

                    }
                }
            }
            return output;
        }
        /// <summary>
        /// Merge bitmap with specific tile size
        /// </summary>
        public static Bitmap MergeBitmaps(Bitmap[] bitmapArray, int width, int height, List<AnimationDef> animation_def)
        {
            // Cuts bitmapArray[k] using animation_def[k].width and height and lays it on its own
            // strip: x restarts at 0 and y moves down by the previous bitmap's tile height, 0 for
            // the first. Tiles of one bitmap stay on that strip with no wrap, so width must hold
            // them all; a 64x64 source with 32x32 tiles gives tiles at x 0, 32, 64 and 96.
            Bitmap output = new Bitmap(width, height);
            int curposx = 0;
            int curposy = 0;
            int animcpt = 0;
            int TILE_SIZE = 0;
            int tile_height = 0;
           
            foreach (Bitmap curbmp in bitmapArray)
            {

                int xCpt = 0;
                int yCpt = 0;
                curposx = 0;
                curposy += tile_height;

                TILE_SIZE = animation_def[animcpt].width;
                tile_height = animation_def[animcpt].height;

                while (yCpt < curbmp.Height && xCpt < curbmp.Width)
                {
                    Color[] readPixels = GetTilePixels(curbmp, xCpt, yCpt, TILE_SIZE, tile_height);
                    xCpt += TILE_SIZE;
                   
                    if (xCpt >= curbmp.Width)
                    {
                        yCpt += tile_height;
                        xCpt = 0;
                    
                    }
                    int subEnd = curposx + TILE_SIZE;

                    for (int i = 0; i < readPixels.Length; i++)
                    {
                        output.SetPixel(curposx, curposy, readPixels[i]);
                        curposx++;
                        if (curposx >= subEnd)
                        {
                            curposy++;
                            curposx = subEnd - TILE_SIZE;
                        }
                    }
                    curposy -= tile_height;
                    curposx += TILE_SIZE;
                  
                   
                }
                animcpt++;
            }

            return output;
        }
        #endregion
        /// <summary>
        /// Checks if a file is locked by an another process.
        /// </summary>
        public static bool IsFileLocked(FileInfo file)
        {
            // Opening with FileShare.None fails if any other handle is open, and the stream is
            // closed at once in finally. Any IOException, including a missing file, counts as
            // locked; other exceptions are not caught.
            FileStream stream = null;
            try
            {
                stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (IOException)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
            //file is not locked
            return false;
        }

    }
}
