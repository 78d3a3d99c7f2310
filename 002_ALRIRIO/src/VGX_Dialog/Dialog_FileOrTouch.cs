/*
 * Touch-panel variant of the source-selection dialog; passing null lets the base find MainForm
 * itself.
 */
namespace VGX_Dialog
{
    /// <summary>
    /// タッチパネル接続時の機能コード画面の作成元選択ダイアログ
    /// </summary>
    public class Dialog_FileOrTouch : Dialog_FileOrAmp
    {
        public Dialog_FileOrTouch()
            : base(AmpOrTouch.Touch, null)
        {
        }
    }
}
