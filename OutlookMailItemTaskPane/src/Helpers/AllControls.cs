using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace OutlookMailItemTaskPane.Helpers
{
    public static class AllControls
    {
        /// <summary>
        /// Every control below root, at any depth (root itself excluded).
        /// </summary>
        public static IEnumerable<Control> GetAllControls(Control root)
        {
            var controls = root.Controls.Cast<Control>().ToList();
            return controls.Concat(controls.SelectMany(GetAllControls));
        }
    }
}
