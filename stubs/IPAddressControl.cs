// Stand-in for IPAddressControlLib.IPAddressControl (no package is served): a text box for a dotted address.
using System.Windows.Forms;

namespace IPAddressControlLib
{
    public class IPAddressControl : TextBox
    {
        /// <summary>Whether Tab moves between the address's fields; this box has one field.</summary>
        public bool AllowInternalTab { get; set; }

        /// <summary>Whether the height follows the font.</summary>
        public bool AutoHeight
        {
            get { return AutoSize; }
            set { AutoSize = value; }
        }
    }
}
