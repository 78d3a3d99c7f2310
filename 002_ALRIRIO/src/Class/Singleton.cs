/*
 * Holds one process-wide set of three volatile flags that threads read and write through
 * properties. There is no locking beyond the single volatile read or write that each access makes.
 */
namespace ALRIRIO.Class
{
    /// <summary>
    /// 通信スレッドと表示スレッドの間でフラグを持ち回るクラス
    /// </summary>
    public sealed class Singleton
    {
        /// <summary>
        /// 処理フラグ(Flg)の値
        /// </summary>
        public enum ThreadType
        {
            TARGET_FLAG = -1,   // 処理前
            READ_OK = 0,        // スレッド起動/表示ダイアログ表示
            READ_ERROR = 2,     // 表示スレッドの通知待ち
            WRITE_OK = 3,       // 表示スレッドから通知あり
        }

        /// <summary>
        /// Created during type initialization, so Instance never returns null.
        /// </summary>
        private static readonly Singleton m_instance = new Singleton();

        // 別スレッドがループで待つので volatile
        private volatile int m_nFlg;
        private volatile bool m_bStartFlg;
        private volatile int m_nCancelFlg;

        private Singleton()
        {
        }

        public static Singleton Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// 処理フラグ
        /// </summary>
        public int Flg
        {
            // Flg is an int, so ThreadType values must be cast both when stored and when compared.
            get { return m_nFlg; }
            set { m_nFlg = value; }
        }

        /// <summary>
        /// 実行状態
        /// </summary>
        public bool StartFlg
        {
            get { return m_bStartFlg; }
            set { m_bStartFlg = value; }
        }

        /// <summary>
        /// キャンセルフラグ
        /// </summary>
        public int NCancelFlg
        {
            get { return m_nCancelFlg; }
            set { m_nCancelFlg = value; }
        }
    }
}
