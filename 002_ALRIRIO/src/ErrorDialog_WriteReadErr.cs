/*
 * Builds a window that lists function codes with errors, one grid row per code holding the code,
 * its name and a message, with a single close button. Callers create it with a title and append
 * rows through the setter methods, each of which adds at the end with no duplicate check.
 * IsErrorExist and WriteReadErr_count then report how many rows were added.
 */
using System.Windows.Forms;
using ALRIRIO.Properties;
using VGX_Dialog;

namespace ALRIRIO
{
    /// <summary>
    /// 読込/書込・ファイル読込・定義ファイルでエラーになったファンクションコードの一覧
    /// (コード、名称、内容)。
    /// </summary>
    public class ErrorDialog_WriteReadErr : Form
    {
        private readonly DataGridView dataGridView_Err;

        public ErrorDialog_WriteReadErr(string title)
        {
            // Read-only with no new-row placeholder, so Rows.Count equals the rows added through
            // the methods below; the third column fills the width left after Code and Name.
            dataGridView_Err = new DataGridView();
            dataGridView_Err.ReadOnly = true;
            dataGridView_Err.AllowUserToAddRows = false;
            dataGridView_Err.RowHeadersVisible = false;
            dataGridView_Err.Width = 560;
            dataGridView_Err.Height = 260;
            dataGridView_Err.Columns.Add("Code", "Code");
            dataGridView_Err.Columns.Add("Name", "Name");
            dataGridView_Err.Columns.Add("Error", Resources.ErrorDlg_Title);
            dataGridView_Err.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // The grid and one close button returning DialogResult.OK are handed to
            // DialogLayout.Build together with the title.
            DialogLayout.Build(this, title, new Control[] { dataGridView_Err },
                DialogLayout.NewButton(Resources.Str_ButtonClose, DialogResult.OK));
        }

        /// <summary>通信エラーのコードを加える</summary>
        public void WriteReadErr_setgrid(string code, string name, string message)
        {
            dataGridView_Err.Rows.Add(code, name, message);
        }

        /// <summary>一覧の件数</summary>
        public int WriteReadErr_count()
        {
            return dataGridView_Err.Rows.Count;
        }

        /// <summary>ファイル読込でエラーになったコードを加える (エラーコードは FUNC_CODE_CONTROL_FLAG)</summary>
        public void setFileReadErr(string code, string name, int errorCode)
        {
            string message;
            // Only codes 28, 30 and 31 (LINK_ERROR, NOT_WRITABLE and RANGE_OVER in
            // FUNC_CODE_CONTROL_FLAG) get their own message; any other value shows the error title
            // followed by the number, so 12 becomes the title, a space and "12".
            switch (errorCode)
            {
                case 28:
                    message = Resources.WarnMsg_LinkError;
                    break;
                case 30:
                    message = Resources.WarnMsg_NotWritable;
                    break;
                case 31:
                    message = Resources.WarnMsg_RangeOver;
                    break;
                default:
                    message = Resources.ErrorDlg_Title + " " + errorCode;
                    break;
            }
            dataGridView_Err.Rows.Add(code, name, message);
        }

        /// <summary>定義ファイルで不正なコードを加える</summary>
        public void PushReadDefineFileError(string code, string name, string message)
        {
            dataGridView_Err.Rows.Add(code, name, message);
        }

        /// <summary>一覧に何かあるか</summary>
        public bool IsErrorExist()
        {
            // True once any setter has added a row; the grid starts empty.
            return dataGridView_Err.Rows.Count > 0;
        }

        /// <summary>ファイルにあって定義に無いコードを加える</summary>
        public void setNotFoundFuncCode(string code, string name)
        {
            dataGridView_Err.Rows.Add(code, name, Resources.WarnMsg_NotExistFuncCode);
        }
    }
}
