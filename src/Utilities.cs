/*
 * Finds controls of one type anywhere under a container.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ImagePro
{
    internal static class Utilities
    {
        /// <summary>
        /// Direct children of type T come first, then each child of any type is searched
        /// recursively; a control with no children yields an empty list.
        /// </summary>
        public static List<T> GetAllControls<T>(this Control container) where T : Control
        {
            List<T> controls = new List<T>();
            if (container.Controls.Count > 0)
            {
                controls.AddRange(container.Controls.OfType<T>());
                foreach (Control c in container.Controls)
                {
                    controls.AddRange(c.GetAllControls<T>());
                }
            }
            return controls;
        }
    }
}
