/*
 * Orders TreeNode objects by the editor_order field of the PBInterface.Layer kept in each node's
 * Tag, returning -1, 0 or 1.
 */
using System.Collections;
using System.Windows.Forms;

namespace MiriVia
{
    public class CalqueComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            // A null x sorts before y, even when y is null too.
            if(x == null)
            return -1;

            PBInterface.Layer tx = (x as TreeNode).Tag as PBInterface.Layer;
            PBInterface.Layer ty = (y as TreeNode).Tag as PBInterface.Layer;
      

            if (tx.editor_order < ty.editor_order)
            {
                return -1;
            }
            else if (tx.editor_order == ty.editor_order)
            {
                return 0;
            }
            else if (tx.editor_order > ty.editor_order)
            {
                return 1;
            }
            return 0;
        }
    }
}
