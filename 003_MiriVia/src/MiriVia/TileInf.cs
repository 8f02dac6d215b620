/*
 * Holds one distinct tile from an import: its RGBA bytes and its tile index, which the background
 * swap may change after creation.
 */
using System.Security.Cryptography;
using System.Windows.Forms;
using PBInterface;
using MiriVia.Properties;

namespace MiriVia
{
    public class TileInf
    {
        public byte[] content;
        public int position; // position TILE DEFINITIVE
 
        public TileInf(byte[] p_content, int p_pos)
        {
            content = p_content;
            position = p_pos;
        }

    }
}
