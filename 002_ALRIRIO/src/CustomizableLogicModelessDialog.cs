/*
 * Base class for modeless dialogs that each belong to one customizable-logic project window, so
 * each dialog type can be found, shown, hidden or closed per window. Subclasses pass their window
 * to the constructor. The static helpers scan the open forms of dialog type T and match them by
 * that stored window reference. _Close goes through _FindOpenForm, so it closes only the first
 * live dialog that matches.
 */
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// カスタマイズロジック画面(プロジェクト)ごとに1つだけ開くモードレスダイアログの基底クラス
    /// </summary>
    public class CustomizableLogicModelessDialog : Form
    {
        /// <summary>
        /// このダイアログを開いたカスタマイズロジック画面
        /// </summary>
        protected CustomizableLogicForm m_frmProject;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="frmProject">カスタマイズロジック画面</param>
        protected CustomizableLogicModelessDialog(CustomizableLogicForm frmProject)
        {
            m_frmProject = frmProject;
        }

        /// <summary>
        /// 指定のカスタマイズロジック画面で開いているダイアログを探す
        /// </summary>
        /// <typeparam name="T">ダイアログの型</typeparam>
        /// <param name="frmProject">カスタマイズロジック画面</param>
        /// <returns>開いていない:null</returns>
        protected static T _FindOpenForm<T>(CustomizableLogicForm frmProject) where T : CustomizableLogicModelessDialog
        {
            // With no window there is nothing to match, so null is returned rather than a dialog
            // whose own window is null.
            if (frmProject == null)
            {
                return null;
            }
            foreach (T dialog in CommonParts.ControlFunc.GetOpenFormList<T>())
            {
                // Disposed dialogs are skipped, so a closed one is never returned.
                if (dialog.m_frmProject == frmProject && !dialog.IsDisposed)
                {
                    return dialog;
                }
            }
            return null;
        }

        /// <summary>
        /// アクティブなカスタマイズロジック画面のダイアログだけを表示し、他の画面のダイアログを隠す
        /// (アクティブな画面がロック中、または画面がない場合は全て隠す)
        /// </summary>
        /// <typeparam name="T">ダイアログの型</typeparam>
        /// <param name="frmActive">アクティブなカスタマイズロジック画面</param>
        protected static void _ChangeVisible<T>(CustomizableLogicForm frmActive) where T : CustomizableLogicModelessDialog
        {
            foreach (T dialog in CommonParts.ControlFunc.GetOpenFormList<T>())
            {
                bool bVisible = (frmActive != null && dialog.m_frmProject == frmActive && !frmActive.IsProjectLocked);
                // Visible is assigned only when it differs from the wanted state.
                if (dialog.Visible != bVisible)
                {
                    dialog.Visible = bVisible;
                }
            }
        }

        /// <summary>
        /// 指定のカスタマイズロジック画面で開いているダイアログを閉じる
        /// </summary>
        /// <typeparam name="T">ダイアログの型</typeparam>
        /// <param name="frmProject">カスタマイズロジック画面</param>
        protected static void _Close<T>(CustomizableLogicForm frmProject) where T : CustomizableLogicModelessDialog
        {
            T dialog = _FindOpenForm<T>(frmProject);
            if (dialog != null)
            {
                dialog.Close();
            }
        }
    }
}
