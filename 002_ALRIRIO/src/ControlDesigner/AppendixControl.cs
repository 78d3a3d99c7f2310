using System.Windows.Forms;

namespace ControlDesigner
{
    /// <summary>
    /// AppendixControlオブジェクト
    /// </summary>
    public abstract class AppendixControl
    {
        /// <summary>
        /// コントロール本体
        /// </summary>
        protected Control m_control;

        /// <summary>
        /// 拡張メンバを登録し、AppendixControlを生成
        /// </summary>
        /// <param name="control">コントロール</param>
        protected AppendixControl(Control control)
        {
            // The wrapped control is shared, not owned. Dispose only drops this reference and
            // never disposes the control.
            m_control = control;
        }

        /// <summary>
        /// コントロールのアクセサ
        /// </summary>
        public Control Control
        {
            get
            {
                return m_control;
            }
        }

        /// <summary>
        /// コントロールを取得(抽象型から具象型への変換)
        /// </summary>
        /// <typeparam name="TControl">具象型</typeparam>
        /// <returns>抽象型</returns>
        public TControl GetControl<TControl>() where TControl : Control
        {
            // Returns null when the control is not of the requested type, or after Dispose.
            return m_control as TControl;
        }

        /// <summary>
        /// リリースメモリの開放化
        /// </summary>
        public virtual void Dispose()
        {
            // After this, Control is null, and subclasses must not touch it.
            m_control = null;
        }
    }
}
