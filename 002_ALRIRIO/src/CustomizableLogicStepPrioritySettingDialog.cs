/*
 * Dialog for editing one step control's priority and its user-assigned step number, with radio
 * buttons choosing between ordering by priority and fixing the step. The constructor stores the
 * control, form, canvas and the form's assign list, fills both number pick-menus, checks the radio
 * matching the control's StepNoFixed, and shows the control's values with -1 as an empty box. Each
 * radio, menu or text change re-runs UpdateUIMask so only the chosen side is editable. OK
 * validates both boxes, rejects a duplicate user step, writes the values to the control and the
 * assign list, and closes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

using CommonParts;
using System.Drawing;


namespace ALRIRIO
{
  /// <summary>
  /// 機能コード代入メニューの"ステップ/優先順位の設定ダイアログ"
  /// </summary>
  public partial class CustomizableLogicStepPrioritySettingDialog : System.Windows.Forms.Form
	{
      private CustomizableLogicStepControl m_control;
      private CustomizableLogicForm m_form;
      private CustomizableLogicCanvasControl m_CanvasControl;
      private CustomizableLogicAssignList m_AssignList;

      //コンストラクタ
      /// <summary>
      /// コンストラクタ
      /// </summary>
      /// <param name="control">CustomizableLogicStepControl</param>
      /// <param name="form">CustomizableLogicForm</param>
      /// <param name="canvasControl">CustomizableLogicCanvasControl</param>
      public CustomizableLogicStepPrioritySettingDialog(CustomizableLogicStepControl control,
                                                        CustomizableLogicForm form,
                                                        CustomizableLogicCanvasControl canvasControl
                                              )
	    {
            InitializeComponent();

            m_control = control;
            m_form = form;
            m_CanvasControl = canvasControl;
            // This same assign list is given to both menus and is used later for the duplicate
            // check and the final update.
            m_AssignList = m_form.AssignList;

            //優先順位ドロップダウンメニュー初期化
            contextMenuStrip_PriorityNo.Initialize(
                //1～MaxPriorityからなる個数=MaxPriority、グループ化する
                CustomizableLogicIni.CSTMINF.MaxPriority, CustomizableLogicIni.CSTMINF.GroupingNumPriority, true, m_AssignList);
            //ステップドロップダウンメニュー初期化
            contextMenuStrip_StepNo.Initialize(
                //1～MaxNumOfStepからなる個数=MaxNumOfStep、グループ化しない
                m_form.MaxNumOfStep, CustomizableLogicIni.CSTMINF.GroupingNumStepNo, false, m_AssignList);

            // Setting Checked fires the radio handlers, which uncheck the other radio; UpdateData
            // runs afterwards so the boxes and the enabled state match the chosen mode.
            if (m_control.StepNoFixed)
            {
                radioButton_StepNoUser.Checked = true;
            }
            else
            {
                radioButton_PriorityNo.Checked = true;
            }

      	    UpdateData();
	    }

      /// <summary>
      /// データ更新
      /// </summary>
            private void UpdateData()
        {
            // -1 means unset and is shown as an empty box; button_OK_Click turns an empty box back
            // into -1.
            string strPriority = (m_control.Priority == -1) ? "" : m_control.Priority.ToString();
            textBox_PriorityNo.Text = strPriority;

            string strStepNoUser = (m_control.StepNoUserAssign == -1) ? "" : m_control.StepNoUserAssign.ToString();
            textBox_StepNoUser.Text = strStepNoUser;

            string strStepNoAuto = (m_control.StepNo == -1) ? "" : m_control.StepNo.ToString();
            // The automatic step number is only displayed, in a read-only box, and is never
            // written back.
            textBox_StepNoAuto.Text = strStepNoAuto;

            UpdateUIMask();
        }

      /// <summary>
      /// ラジオボタンの選択状況による有効/無効の切り替え
      /// </summary>
            private void UpdateUIMask()
        {
            // A disabled box keeps its text, and OK still validates and stores that text.
            if (radioButton_PriorityNo.Checked)
            {
                //優先順位
                button_Select_PriorityNo.Enabled = true;
                textBox_PriorityNo.Enabled = true;
                textBox_PriorityNo.BackColor = Color.White;
            }
            else
            {
                button_Select_PriorityNo.Enabled = false;
                textBox_PriorityNo.Enabled = false;
                textBox_PriorityNo.BackColor = System.Drawing.SystemColors.Control;
            }


            if (radioButton_StepNoUser.Checked)
            {
                //ステップNo
                button_Select_StepNo.Enabled = true;
                textBox_StepNoUser.Enabled = true;
                textBox_StepNoUser.BackColor = Color.White;
            }
            else
            {
                button_Select_StepNo.Enabled = false;
                textBox_StepNoUser.Enabled = false;
                textBox_StepNoUser.BackColor = System.Drawing.SystemColors.Control;
            }
        }



        /// <summary>
        /// 整数チェック　true = NG / false = OK
        /// </summary>
        private bool CheckNum(string strCheck, bool bStepNo)
        {
            //ステップ固定で空白
            // → エラーにする
            if (bStepNo && radioButton_StepNoUser.Checked && string.IsNullOrEmpty(strCheck))
            {
                // An empty step box is rejected only while the fixed-step radio is on; an empty
                // priority box is always accepted.
                Common.dispWarning(CustomizableLogicResources.Assign_StepNosetting_ErrorNotFind);
                return true;
            }

            // ステップを非固定にすると空白が許される
            if (string.IsNullOrEmpty(strCheck))
            {
                // Any other empty text passes, and the caller stores it as -1.
                return false;
            }


            //! I.1 - 整数チェック
            int intCheck = -1;
            // Text that is not a 32-bit integer, such as "12a" or "3.5", is rejected before the
            // range checks.
            if (strCheck != "" && !(Int32.TryParse(strCheck, out intCheck)))
            {
                Common.dispWarning(CustomizableLogicResources.Assign_StepNosetting_ErrorOnlyPositiveint);
                return true;
            }

            //! I.2 - 上限
            if (bStepNo)
            {
                //ステップNoのチェック
                if (intCheck > m_form.MaxNumOfStep)
                {
                    // With a form maximum of 100 steps, "150" stops here, and the message shows
                    // the form's limit.
                    Common.dispWarning(string.Format(CustomizableLogicResources.OutputText_StepNoUserMaxOver, m_form.MaxNumOfStep));
                    return true;
                }
            }
            else
            {
                //優先順位のチェック
                if (intCheck > CustomizableLogicIni.CSTMINF.MaxPriority)
                {
                    // The priority limit comes from the shared settings, not from the form or the
                    // model.
                    Common.dispWarning(string.Format(CustomizableLogicResources.OutputText_PriorityMaxOver, CustomizableLogicIni.CSTMINF.MaxPriority));
                    return true;
                }
            }

            // The lower bound is checked after the upper one, so "0" or "-5" passes the maximum
            // test and is rejected here.
            if (intCheck < 1)
            {
                Common.dispWarning(CustomizableLogicResources.Assign_StepNosetting_ErrorOnlyPositiveint);
                return true;
            }

            // false means valid; callers return early on true, after the warning has been shown.
            return false;
        }

        #region イベントハンドラ
        /// <summary>
        /// 優先順位のラジオボタンが押されたイベントのハンドラ
        /// </summary>
        private void radioButton_PriorityNo_CheckedChanged(object sender, EventArgs e)
        {
            // The two radios sit in different group boxes, so Windows Forms does not make them
            // exclusive, and each handler unchecks the other itself. That fires the other handler,
            // which finds its radio off and only refreshes the mask.
            if (radioButton_PriorityNo.Checked)
            {
                radioButton_StepNoUser.Checked = false;
            }

            UpdateUIMask();
        }

        /// <summary>
        /// ステップNOのラジオボタンが押されたイベントのハンドラ
        /// </summary>
        private void radioButton_StepNoUser_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_StepNoUser.Checked)
            {
                radioButton_PriorityNo.Checked = false;
            }

            UpdateUIMask();
        }

        /// <summary>
        /// "優先順位"ボタンを押下時のイベントハンドラ
        /// </summary>
        private void button_Select_PriorityNo_Click(object sender, EventArgs e)
        {
            // Opens the pick-menu at the current mouse position rather than under the button.
            contextMenuStrip_PriorityNo.Show(Control.MousePosition);
        }

        /// <summary>
        /// "ステップNo"ボタンを押下時のイベントハンドラ
        /// </summary>
        private void button_Select_StepNo_Click(object sender, EventArgs e)
        {
            contextMenuStrip_StepNo.Show(Control.MousePosition);
        }

        /// <summary>
        /// ステップ/優先順位 ドロップダウンメニューアイテム"選択"ボタンを押下時のイベントハンドラ
        /// </summary>
        private void contextMenuStrip_PriorityNo_MenuItemClick(object sender, CustomizableLogicStepNoContextMenuStrip.MenuItemEventArgs e)
        {
            // The chosen number comes from the menu item's Tag; setting Text also raises
            // TextChanged.
            textBox_PriorityNo.Text = e.MenuItem.Tag.ToString();

            UpdateUIMask();
        }

        /// <summary>
        /// ステップ/優先順位 ドロップダウンメニューアイテム"選択"ボタンを押下時のイベントハンドラ
        /// </summary>
        private void contextMenuStrip_StepNo_MenuItemClick(object sender, CustomizableLogicStepNoContextMenuStrip.MenuItemEventArgs e)
        {
            textBox_StepNoUser.Text = e.MenuItem.Tag.ToString();

            UpdateUIMask();
        }

        /// <summary>
        /// 「ステップを固定する」チェックボックスが押下時のイベントハンドラ
        /// </summary>
        private void checkBox_Fix_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUIMask();
        }

        private void textBox_PriorityNo_TextChanged(object sender, EventArgs e)
        {
            UpdateUIMask();
        }

        private void textBox_StepNo_TextChanged(object sender, EventArgs e)
        {
            UpdateUIMask();
        }


        /// <summary>
        /// 「OK」ボタン押下時のイベントハンドラ
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            //! 入力チェック
            if (CheckNum(textBox_PriorityNo.Text, false)) return;
            // Priority is checked first, so each click reports only the first invalid box;
            // returning leaves the dialog open and the control unchanged.
            if (CheckNum(textBox_StepNoUser.Text, true)) return;

            //! 入力したユーザーステップ番号が重複しないかの判定
            if (textBox_StepNoUser.Text.ToString() != "")
            {
                // Only a non-empty user step is looked up in the assign list, with the edited
                // control passed along to the lookup.
                if ( m_AssignList.ContainsStepNoUser(textBox_StepNoUser.Text.ToString(), m_control) )
                {
                    Common.dispWarning(string.Format(CustomizableLogicResources.Assign_StepNosetting_ErrorNotOverlap, ""));
                    return;
                }
            }
           

            //! UI情報をコントロールに適用
            int nPriority = (textBox_PriorityNo.Text == "")
                ? -1
                : System.Convert.ToInt32(textBox_PriorityNo.Text);
            // Both values are stored whichever radio is chosen; the radio only decides StepNoFixed
            // below.
            m_control.Priority = nPriority;

            // By this point CheckNum has accepted any non-empty text as an integer from 1 to the
            // form's maximum, so the conversion receives only such text.
            int nStepNoUser = (textBox_StepNoUser.Text == "")
                ? -1
                : System.Convert.ToInt32(textBox_StepNoUser.Text);
            m_control.StepNoUserAssign = nStepNoUser;

            if (radioButton_StepNoUser.Checked)
            {
                m_control.StepNoFixed = true;
            }
            else
            {
                m_control.StepNoFixed = false;
            }


            //! 表記データを初期化
            m_control.CheckCompleted = false;
            // Only function blocks recompute their step number here; other step controls just have
            // CheckCompleted cleared.
            if ((object)m_control is CustomizableLogicFunctionBlockControl)
            {
                (m_control as CustomizableLogicFunctionBlockControl).UpdateStepNo();
            }

            // The assign list receives the same priority, user step and fixed flag just written to
            // the control.
            m_AssignList.ChengeStepControlData(m_control, nPriority, nStepNoUser, m_control.StepNoFixed);

            // Set before Close so the caller of ShowDialog sees OK.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
        #endregion
    }

	/// <summary>
	/// このクラスはステップが存在しない場合スローされます
	/// </summary>
	public class CustomizableLogicStepNoException : Exception
	{
    	#region プロパティ
    	/// <summary>
    	/// Carries the requested step together with the valid range from 1 to StepNoMax; no message
    	/// is passed to the base Exception.
    	/// </summary>
    	public int StepNo { get; private set; }

    	public int StepNoMin
    	{	//最小ステップ
    		// Fixed at 1, the same lower bound that CheckNum enforces.
    		get { return 1; }
    	}

    	public int StepNoMax 
      { //! 機種によって決まるステップ最大数
      		get; private set;
    	}
    	#endregion

    	public CustomizableLogicStepNoException(int nStepNo, int nStepNoMax)
    	{
    		StepNo = nStepNo;
    		StepNoMax = nStepNoMax;
    	}
	}
}
