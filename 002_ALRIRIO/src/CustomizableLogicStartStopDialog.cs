/*
 * Modal dialog that starts or stops the customizable logic on one selected target, chosen from a
 * combo box that is filled on load and preselected from the kyoku number given to the constructor.
 * The Start and Stop buttons share StartStop, which may first show a GModel confirmation and then
 * calls the inverter access with an online object for the chosen kyoku. On success the dialog
 * closes with OK; the designer's cancel button closes it otherwise.
 */
using System;
using System.Windows.Forms;

namespace ALRIRIO
{
    public partial class CustomizableLogicStartStopDialog : Form
    {
        private short m_sDefaultKyoku = 1;

        public CustomizableLogicStartStopDialog(short sDefaultKyoku)
        {
            InitializeComponent();

            m_sDefaultKyoku = sDefaultKyoku;
            // 本番/TPﾗﾍﾞﾙ設定
            if (API.TouchPanel_Connect_Check() == 1)
            {
                label_INV.Text = CustomizableLogicResources.Form_TargetTP;
            }
            else
            {
                label_INV.Text = CustomizableLogicResources.Form_TargetINV;
            }
            // TP操作許可ﾁｪｯｸ
            if (API.Is_TouchPanel_Connect_Check() == true)
            {
                button_Start.Enabled = false;
                button_Stop.Enabled = false;
            }
        }

        public short GetSelectedKyoku()
        {
            return comboBox_INV_Target.getSelectedKyoku();
        }

        private bool StartStop(bool bStart)
        {
            // GMODEL待機中異常を起動する場合、警告とプログラム停止を行う
            VGX_Dialog.Dialog_GModel m_dlgGModel = new VGX_Dialog.Dialog_GModel(comboBox_INV_Target.SelectedIndex, MdiParent);
            // The GModel dialog is shown only when CheckH101 is true; cancelling it returns false,
            // so the caller leaves this dialog open.
            if (m_dlgGModel.CheckH101() == true)
            {
                m_dlgGModel.StartPosition = FormStartPosition.CenterParent;
                if (m_dlgGModel.ShowDialog() == DialogResult.Cancel)
                {
                    return false;
                }
            }
            using (new CommonParts.WaitCursor())
            {
                return CustomizableLogicInverterAccess.StarStopCustomizableLogic(new CustomizableLogicOnline(comboBox_INV_Target.getSelectedKyoku()), bStart);
            }
        }

        #region Event processing

        protected override void OnLoad(EventArgs e)
        {
            comboBox_INV_Target.setInverterItems();
            // Items must be loaded before the default kyoku can be selected among them.
            comboBox_INV_Target.selectIndexFromKyoku(m_sDefaultKyoku);

            base.OnLoad(e);
        }

        private void button_Start_Click(object sender, EventArgs e)
        {
            // A false result, from a cancelled GModel prompt or from the access call, keeps the
            // dialog open with no DialogResult set.
            if (!StartStop(true))
            {
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void button_Stop_Click(object sender, EventArgs e)
        {
            if (!StartStop(false))
            {
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #endregion
    }
}
