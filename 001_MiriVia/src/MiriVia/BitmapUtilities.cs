/*
 * Converts bitmaps to raw pixel data and builds tile sheets from smaller bitmaps, one pixel at a
 * time through GetPixel and SetPixel. Both MergeBitmaps overloads cut each source bitmap into
 * tiles with GetTilePixels, which returns one tile in row-major order. They then write that array
 * back into an output cell one tile row at a time. The grid overload fills the output left to
 * right and wraps at the output width, while the animation overload gives each source bitmap its
 * own row, sized by its AnimationDef. IsFileLocked stands apart and only tests whether a file can
 * be opened for exclusive access.
 */
using PBInterface;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace MiriVia
{
    public static class BitmapUtilities
    {
        /// <summary>
        /// Bytes per pixel in the GetBitmapContent output, one each for R, G, B and A.
        /// </summary>
        const short pixelSize = 4;
        /// <summary>
        /// Returns the pixels row by row, four bytes each in R, G, B, A order. For a 2 x 1 bitmap
        /// the array has 8 bytes and pixel (1, 0) starts at offset 4.
        /// </summary>
        public static byte[] GetBitmapContent(Bitmap tilesetBitmap)
        {
            int totalLength = tilesetBitmap.Width * tilesetBitmap.Height * pixelSize;
            byte[] tilesetContent = new byte[totalLength];

            int iContent = 0;

            for (int y = 0; y < tilesetBitmap.Height; y++)
            {
                for (int x = 0; x < tilesetBitmap.Width; x++)
                {
                    tilesetContent[iContent + 0] = tilesetBitmap.GetPixel(x, y).R;
                    tilesetContent[iContent + 1] = tilesetBitmap.GetPixel(x, y).G;
                    tilesetContent[iContent + 2] = tilesetBitmap.GetPixel(x, y).B;
                    tilesetContent[iContent + 3] = tilesetBitmap.GetPixel(x, y).A;

                    iContent += pixelSize;
                }
            }
            return tilesetContent;
        }

        /// <summary>
        /// Permet de récupère les pixels d'un tile précisement
        /// </summary>
        /// <param name="bmp">Bitmap à parser</param>
        /// <param name="StartX">Start X tileset</param>
        /// <param name="StartY">Start Y Tileset</param>
        public static Color[] GetTilePixels(Bitmap bmp, int StartX, int StartY, int TILE_SIZE, int tile_height)
        {
            // The result has TILE_SIZE * tile_height colours, listed row by row from the top left.
            // The rectangle must lie inside bmp, because GetPixel throws for coordinates outside
            // it.
            List<Color> list = new List<Color>(TILE_SIZE * tile_height);

            for (int y = StartY; y < StartY + tile_height; y++)
            {
                for (int x = StartX; x < StartX + TILE_SIZE; x++)
                {
                    list.Add(bmp.GetPixel(x, y));
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Source tiles are read left to right and top to bottom, bitmap after bitmap, and laid out
        /// in that order. With TILE_SIZE 16 and width 64 the cells start at x 0, 16, 32 and 48, and
        /// the fifth tile goes to x 0 one tile_height lower. Source sizes should be multiples of
        /// the tile size, or GetTilePixels reads past the edge.
        /// </summary>
        public static Bitmap MergeBitmaps(Bitmap[] bitmapArray, int width, int height, int TILE_SIZE, int tile_height)
        {
            Bitmap outBmp = new Bitmap(width, height);
            // The write position is shared by all source bitmaps, so each bitmap continues where
            // the previous one stopped.
            int tsetX = 0;
            int tsetY = 0;

            foreach (var bmp in bitmapArray)
            {
                int startX = 0;
                int startY = 0;
                // startX goes back to 0 at the end of each source row, so the loop ends once
                // startY passes the bottom.
                while (startY < bmp.Height && startX < bmp.Width)
                {
                    Color[] colors = GetTilePixels(bmp, startX, startY, TILE_SIZE, tile_height);

                    startX += TILE_SIZE;
                    if (startX >= bmp.Width)
                    {
                        startY += tile_height;
                        startX = 0;
                    }

                    // This is the right edge of the cell: after each tile row is written, x
                    // returns to the cell start and y moves down by one.
                    int maxX = tsetX + TILE_SIZE;

                    for (int i = 0; i < colors.Length; i++)
                    {
                        outBmp.SetPixel(tsetX, tsetY, colors[i]);
                        tsetX += 1;
                        if (tsetX >= maxX)
                        {
                            tsetY += 1;
                            tsetX = maxX - TILE_SIZE;
                        }
                    }
                    // After the copy, tsetX is back at the cell start and tsetY is one tile lower,
                    // so this moves back up and steps right to the next cell.
                    tsetY -= tile_height;
                    tsetX += TILE_SIZE;
                    if(tsetX >= outBmp.Width)
                    {
                        tsetX = 0;
                        tsetY += tile_height;
                    }
                }
            }
            return outBmp;
        }

        /// <summary>
        /// animation_def needs one entry per bitmap, in the same order, giving that bitmap's tile
        /// width and height. With heights 32 and then 48, the rows start at y 0, 32 and 80.
        /// </summary>
        public static Bitmap MergeBitmaps(Bitmap[] bitmapArray, int width, int height, List<AnimationDef> animation_def)
        {
            Bitmap outBmp = new Bitmap(width, height);
            int tsetX = 0;
            int tsetY = 0;

            int index = 0;

            int TILE_SIZE = 0;
            int tile_height = 0;

            foreach (var bmp in bitmapArray)
            {
                int startX = 0;
                int startY = 0;

                tsetX = 0;
                // Moves down by the height of the previous source's tiles. On the first pass
                // tile_height is still 0, so the first row starts at y 0.
                tsetY += tile_height;

                TILE_SIZE = animation_def[index].width;
                tile_height = animation_def[index].height;

                while (startY < bmp.Height && startX < bmp.Width)
                {
                    Color[] colors = GetTilePixels(bmp, startX, startY, TILE_SIZE, tile_height);

                    startX += TILE_SIZE;
                    if (startX >= bmp.Width)
                    {
                        startY += tile_height;
                        startX = 0;
                    }

                    int maxX = tsetX + TILE_SIZE;

                    for (int i = 0; i < colors.Length; i++)
                    {
                        outBmp.SetPixel(tsetX, tsetY, colors[i]);
                        tsetX += 1;
                        if (tsetX >= maxX)
                        {
                            tsetY += 1;
                            tsetX = maxX - TILE_SIZE;
                        }
                    }
                    // There is no wrap here, so each source's tiles all stay on one row and that
                    // row has to fit within width.
                    tsetY -= tile_height;
                    tsetX += TILE_SIZE;
                }
                index++;
            }
            return outBmp;
        }

        /// <summary>
        /// retourne si le fichier est locké
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static bool IsFileLocked(FileInfo file)
        {
            FileStream stream = null;

            try
            {
                // FileShare.None fails while any other handle holds the file.
                // FileNotFoundException derives from IOException, so a missing file is also
                // reported as locked, while other exception types such as
                // UnauthorizedAccessException propagate to the caller.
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
