/*
 * Interfaces that expose the underlying Windows Forms control, optionally with its tooltip text.
 */
using System.Windows.Forms;

namespace Interface
{
    public interface IControl
    {
        Control Instance { get; }
    }

    internal interface IToolTipSupportedControl : IControl
    {
        string ToolTipText {
            get;
        }
    }
}
