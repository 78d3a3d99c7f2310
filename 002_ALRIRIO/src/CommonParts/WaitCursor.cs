/*
 * Shows the wait cursor from construction until Dispose, then puts back the Cursor.Current value
 * saved when the object was created, so nested uses restore in turn.
 */
using System;
using System.Windows.Forms;

namespace CommonParts
{
    /// <summary>
    /// usingの間だけ待機カーソルを表示します
    /// </summary>
    public class WaitCursor : IDisposable
    {
        private readonly Cursor m_cursor;

        public WaitCursor()
        {
            m_cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = m_cursor;
        }
    }
}
