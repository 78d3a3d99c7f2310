/*
 * Holds one row of the connected-device table for the connection screen, converting between the
 * native stConnectedSetData record and fields the grid can show. The record constructor turns the
 * integer check flag into a bool and decodes the name through stConnectedSetData_View.GetName.
 * ToData goes back through CreateData, and getDispState maps the state number to a resource
 * string.
 */
namespace ALRIRIO.FormSource.ConnectionForm
{
    /// <summary>
    /// 接続機器テーブルの 1 行（画面表示用）
    /// 003 の CONNECTINF と同じ内容を、チェックを bool、状態を表示文字列でも持つ
    /// </summary>
    public class ConnectViewDataLine
    {
        /// <summary>状態：不明</summary>
        public const int STATE_UNKNOWN = 0;
        /// <summary>状態：未接続</summary>
        public const int STATE_NOT_CONNECT = 1;
        /// <summary>状態：接続</summary>
        public const int STATE_CONNECTED = 2;
        /// <summary>状態：準備完了</summary>
        public const int STATE_PREPARE_COMPLETED = 3;

        /// <summary>テーブル上の番号（1 から）</summary>
        public int nNo;

        /// <summary>チェック（接続確認・接続リストの対象）</summary>
        public bool bCheck;

        /// <summary>局番</summary>
        public int nID;

        /// <summary>状態（0 不明、1 未接続、2 接続）</summary>
        public int nState;

        /// <summary>機種の形式コード</summary>
        public byte byKisyuCode;

        /// <summary>世代コード</summary>
        public byte byGenerationCode;

        /// <summary>名称</summary>
        public string szName = string.Empty;

        /// <summary>
        /// Leaves nState at 0, STATE_UNKNOWN, so getDispState on a fresh line gives the unknown
        /// text; ConnectionForm uses this for IDs not found in the saved table.
        /// </summary>
        public ConnectViewDataLine()
        {
        }

        /// <summary>
        /// テーブルの 1 件から作る
        /// </summary>
        public ConnectViewDataLine(int no, stConnectedSetData data)
        {
            nNo = no;
            // Any non-zero value counts as checked, so 1 and 255 both become true.
            bCheck = data.bCheck != 0;
            nID = data.nID;
            nState = data.nState;
            byKisyuCode = data.byKisyuCode;
            byGenerationCode = data.byGenerationCode;
            szName = stConnectedSetData_View.GetName(data);
        }

        /// <summary>
        /// テーブルの 1 件にする（状態・機種は FLoader が入れるので渡さない）
        /// </summary>
        public stConnectedSetData ToData()
        {
            // nNo, nState, byKisyuCode and byGenerationCode are dropped here; only the check,
            // station ID and name reach the record, with the name cut to NAME_SIZE - 1 bytes.
            return stConnectedSetData_View.CreateData(bCheck, nID, szName);
        }

        /// <summary>
        /// 状態の表示文字列
        /// </summary>
        public string getDispState()
        {
            switch (nState)
            {
                case STATE_UNKNOWN:
                    return Properties.Resources.Str_StatusUnknown;
                case STATE_NOT_CONNECT:
                    return Properties.Resources.Str_StatusNotConnect;
                case STATE_CONNECTED:
                    return Properties.Resources.Str_StatusConnected;
                case STATE_PREPARE_COMPLETED:
                    return Properties.Resources.Str_StatusPrepareCompleted;
                // Any state outside 0 to 3, for example 7, shows the error text instead of
                // throwing.
                default:
                    return Properties.Resources.Str_StatusError;
            }
        }
    }
}
