using System;
using System.Windows.Forms;
using System.Xml;

namespace ALRIRIO
{
    /// <summary>
    /// ロジックレイアウト上に配置されるコントロールが共通して実装するインターフェース
    /// </summary>
    interface ICustomizableLogicLayoutControl : Interface.ISelectableContol
    {
        /// <summary>
        /// このコントロールのコンテンツを設定した<see cref="XmlWriter"/>オブジェクトに
        /// XML出力する
        /// </summary>
        /// <param name="xmlWriter">セーブ先のファイルが設定された<see cref="XmlWriter"/>オブジェクト</param>
        void WriteXml(XmlWriter xmlWriter);

        /// <summary>
        /// 設定された<see cref="XmlReader"/>オブジェクトから読み取った内容を
        /// このコントロールに反映させる
        /// </summary>
        /// <param name="xmlReader">ロード先のファイルが設定された<see cref="XmlReader"/>オブジェクト</param>
        void ReadXml(XmlReader xmlReader);
    }

    /// <summary>
    /// カスタマイズ可能ロジックIFブロック（新規ファンクションか入出力数を変更しつつロジックIFブロックを
    /// 新規に作成する機能ができる場合、必要になるインターフェースです）
    /// </summary>
    public interface ICustomizableLogicFunctionBlock
    {
        /// <summary>
        /// ファンクションブロック名称
        /// </summary>
        string FunctionBlockName
        {
            get;
            // Setting the name is one of the property changes bracketed by OnBeforePropertyChanged
            // and OnAfterPropertyChanged.
            set;
        }

        /// <summary>
        /// ファンクションブロック入力数
        /// </summary>
        int FunctionBlockInCount
        {
            get;
            // This is the number of inputs the block is created with.
            set;
        }

        /// <summary>
        /// ファンクションブロック出力数
        /// </summary>
        int FunctionBlockOutCount
        {
            get;
            // This is the number of outputs the block is created with.
            set;
        }

        /// <summary>
        /// ファンクションブロック説明文
        /// </summary>
        string FunctionBlockExplanation
        {
            get;
            set;
        }

        /// <summary>
        /// プロパティ値変更前に呼び出される
        /// </summary>
        void OnBeforePropertyChanged();

        /// <summary>
        /// プロパティ値変更後に呼び出される
        /// </summary>
        void OnAfterPropertyChanged();
    }

    /// <summary>
    /// キーボード入力を受け付けるコントロールが実装するインターフェース
    /// </summary>
    public interface ICustomizableLogicKeyInputControl
    {
        /// <summary>
        /// 受け取ったメッセージから、フォーカスのあるコントロールのショートカットキーを実行
        /// </summary>
        /// <param name="msg">キー入力メッセージ</param>
        /// <param name="keyData">キー値</param>
        /// <returns>処理したか</returns>
        bool SendCmdKey(ref Message msg, Keys keyData);

        /// <summary>
        /// フォーカスのあるコントロールにキーイベントを送る
        /// </summary>
        /// <param name="e">キー入力情報</param>
        void SendKeyEvent(KeyEventArgs e);
    }

    /// <summary>
    /// ロジックライン上に配置されるコントロールが共通して実装するインターフェース
    /// </summary>
    public interface ICustomizableLogicLinePartsControl : Interface.ISelectableContol
    {
        /// <summary>
        /// フォーカスがあるか
        /// </summary>
        bool IsFocused
        {
            // This is true while this control holds the keyboard focus on its line.
            get;
        }

        /// <summary>
        /// 親行を返す
        /// </summary>
        CustomizableLogicLine ParentLine
        {
            // This is the logic line that contains this control.
            get;
        }

        /// <summary>
        /// 再描画を行う
        /// </summary>
        /// <param name="bRedraw">false:再構築して再描画する</param>
        void UpdateControl(Boolean bRedraw);
    }

    /// <summary>
    /// 操作ログを出力することができるインターフェース
    /// </summary>
    public interface ICustomizableLogicLogger
    {
        /// <summary>
        /// 書き込みエラーログを出力する
        /// </summary>
        /// <param name="strMessage">出力メッセージ文字列</param>
        void LogWriterError(String strMessage);

        /// <summary>
        /// 作業ログを出力する
        /// </summary>
        /// <param name="strMessage">出力メッセージ文字列</param>
        /// <param name="logType">生成ログの種類</param>
        void LogWriter(String strMessage, CustomizableLogicLog.LogTypes logType);

        /// <summary>
        /// 作業ログを出力する
        /// </summary>
        /// <param name="strMessage">出力メッセージ文字列</param>
        /// <param name="logType">生成ログの種類</param>
        /// <param name="logLevel">ログ発生段階</param>
        void LogWriter(String strMessage, CustomizableLogicLog.LogTypes logType, int logLevel);

        /// <summary>
        /// 作業ログを出力する
        /// </summary>
        /// <param name="log">ログデータ</param>
        void LogWriter(CustomizableLogicLog log);
    }

    /// <summary>
    /// カスタマイズ可能ロジック上のコントロールに対して検索できるかどうか
    /// 設定を持つインターフェース
    /// </summary>
    public interface ICustomizableLogicSearch
    {
        /// <summary>
        /// 検索文字列
        /// </summary>
        string SearchString
        {
            // This is the text to find. The IsSearch flags below choose which fields are compared
            // with it.
            get;
        }

        /// <summary>
        /// ステップ番号
        /// </summary>
        bool IsSearchStepNo
        {
            // When true, step numbers are compared with the search string.
            get;
        }

        /// <summary>
        /// ロジック名
        /// </summary>
        bool IsSearchLogicName
        {
            get;
        }

        /// <summary>
        /// ロジックNo.
        /// </summary>
        bool IsSearchLogicNo
        {
            get;
        }

        /// <summary>
        /// 入出力No.
        /// </summary>
        bool IsSearchInOutNo
        {
            get;
        }

        /// <summary>
        /// 入出力名称
        /// </summary>
        bool IsSearchInOutName
        {
            get;
        }

        /// <summary>
        /// リンクNo.
        /// </summary>
        bool IsSearchLinkNo
        {
            get;
        }

        /// <summary>
        /// コメント
        /// </summary>
        bool IsSearchComment
        {
            // When true, comments are compared with the search string.
            get;
        }

        /// <summary>
        /// 検索内容をコピーする
        /// </summary>
        /// <param name="source">コピー元の検索設定</param>
        void CopyFrom(ICustomizableLogicSearch source);
    }
}
