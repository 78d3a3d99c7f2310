/*
 * Black user control, 10 by 72, that tab navigation skips.
 */
using System.Windows.Forms;

namespace ALRIRIO {
    public partial class DotLine : UserControl
    {
        public DotLine() {
            InitializeComponent();
            this.TabStop = false;
        }
    }
}
