using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ALRIRIO.FormSource.ConnectionForm;
using ALRIRIO.Properties;

namespace ALRIRIO
{
    /// <summary>
    /// This class is Communication form.
    /// </summary>
    public partial class CommunicationForm : Form
    {
        private int nType;
        private bool bCheck;

        /// <summary>
        /// The instance of CommunicationViewData
        /// </summary>
        private CommunicationViewData dataComm;

        /// <summary>
        /// The instance of CommunicationAPI
        /// </summary>
        private CommunicationAPI DLL_API;

        /// <summary>
        ///<para> 0: connect to Inverter. </para>
        ///<para> 1: connect to SX. </para>
        ///</summary>
        private const int CONNECT_TO_INVERTER = 0;
        private const int CONNECT_TO_SX = 1;


        /// <summary>
        ///<para> Port kind: RS485 </para>
        ///</summary>
        private const int PORT_RS485 = 0;
        /// <summary>
        ///<para> Port kind: USB </para>
        ///</summary>
        public const int PORT_USB = 1;
        /// <summary>
        ///<para> Port kind: built-in board </para>
        ///</summary>
        public const int PORT_BOARD = 2;
        private const int PORT_ERROR = -1;

        private bool bActive = true;

        /// <summary>
        ///<para> Paremeter valur before change</para>
        ///</summary>
        private string Paramater = "";
        /// <summary>
        ///<para> Put No before change</para>
        ///</summary>
        private String PortNo = "";
        /// <summary>
        ///<para> Initialize CommunicationForm class. Nothing to do in this class.</para>
        ///</summary>
        private CommunicationForm()
        {
        }

        /// <summary>
        ///<para> Initialize CommunicationForm class. Instance CommunicationAPI.</para>
        ///<para> Initialize UI.</para>
        /// </summary>
        public CommunicationForm(bool isActive)
        {
            InitializeComponent();

            // When isActive is false the target type, port and connection-check controls are
            // locked. bActive carries the same flag on to the connection setup dialog.
            Connection_groupBox.Enabled = isActive;
            Port_groupBox.Enabled = isActive;
            ConnectedCheckcheckBox.Enabled = isActive;
            bActive = isActive;

            // Reads the stored target type and loads that type's settings, so Load can fill the
            // controls before the user changes anything.
            DLL_API = new CommunicationAPI();
            nType = DLL_API.getType();
            dataComm = DLL_API.getSetting(nType);
            bCheck = DLL_API.getCheck();
        }

        /// <summary>
        /// <para>Initialize UI.</para>
        /// </summary>
        private void CommunicationForm_Load(object sender, EventArgs e)
        {
            // Type setting: the stored target type read in the constructor. Checking MICREX_Radio
            // raises its CheckedChanged, which builds the SX baud rate list and enables the bus.
            Inverter_Radio.Checked = (nType != CONNECT_TO_SX);
            MICREX_Radio.Checked = (nType == CONNECT_TO_SX);
            // Set before changeConnectType so the bus number is already selected when SX_comboBox
            // is enabled or disabled.
            SX_comboBox.SelectedIndex = dataComm.nSxBusNo;
            // The designer already checks Inverter_Radio, so setting it again raises no
            // CheckedChanged. This explicit call is what builds the baud rate list and the enabled
            // state on first show.
            changeConnectType(sender, e);

            // PortKind setting
            switch (dataComm.nConnectType)
            {
                case PORT_RS485:
                    RS485_Radio.Checked = true;
                    break;
                case PORT_USB:
                    USB_Radio.Checked = true;
                    break;
                case PORT_BOARD:
                    Board_Radio.Checked = true;
                    break;
                // An unknown connect type leaves every port radio unchecked, so getValueByRadio
                // returns PORT_ERROR until the user picks one.
                default:
                    break;
            }

            // Setting Test
            Port_comboBox.SelectedIndex = dataComm.nPort;
            // A stored index beyond the type's list is clamped to its last entry, as in
            // Inverter_Radio_CheckedChanged.
            Baudrate_comboBox.SelectedIndex = Math.Min(dataComm.nBoo, Baudrate_comboBox.Items.Count - 1);
            Flow_comboBox.SelectedIndex = dataComm.nDTR_RTS;
            Length_comboBox.SelectedIndex = dataComm.nByteSize;
            Parity_comboBox.SelectedIndex = dataComm.nParity;
            StopBit_comboBox.SelectedIndex = dataComm.nStopBits;
            USB_comboBox.SelectedIndex = dataComm.nUSBConTarget;
            Type_comboBox.SelectedIndex = dataComm.nPortKind;
            Parameter_textBox.Text = dataComm.aszParameter;
            PortNo_textBox.Text = dataComm.aszPortNo;
            Retrying_comboBox.SelectedIndex = dataComm.nRetry;
            TimeOut_comboBox.SelectedIndex = dataComm.nTime_Out;


            // Setting Checked raises ConnectedCheckcheckBox_CheckedChanged, which keeps bCheck in
            // step with the box.
            ConnectedCheckcheckBox.Checked = bCheck;


        }

        /// <summary>
        ///<para> Select connection method. </para>
        /// </summary>
        /// <param name="sender">change EventHandler sender.</param>
        /// <param name="e">Element data</param>
        private void changeConnectType(object sender, EventArgs e)
        {
            // Must run first, because the handlers below and the callers read a baud rate list
            // that matches the current target type.
            Set_BaudRate();
            // All three port handlers run whichever radio is checked, so each one applies its
            // checked or unchecked branch and the enabled state matches the new target type.
            this.RS485_Radio_CheckedChanged(sender, e);
            this.USB_Radio_CheckedChanged(sender, e);
            this.Board_Radio_CheckedChanged(sender, e);
        }

        /// <summary>
        ///<para> When the Type is changed to inverter. </para>
        /// </summary>
        /// <param name="sender">change EventHandler sender.</param>
        /// <param name="e">Element data</param>
        private void Inverter_Radio_CheckedChanged(object sender, EventArgs e)
        {
            if (Inverter_Radio.Checked)
            {
                nType = CONNECT_TO_INVERTER;
                // The list is rebuilt for the inverter (5 rates) before the stored index is
                // applied, so the stored index must be checked against the smaller list.
                changeConnectType(sender, e);
                dataComm = DLL_API.getSetting(nType);

                // Setting Test
                Port_comboBox.SelectedIndex = dataComm.nPort;
                // A stored index beyond the inverter list is clamped to the last entry. For
                // example, stored 6 with 5 items selects index 4.
                if (Baudrate_comboBox.Items.Count - 1 >= dataComm.nBoo)
                {
                    Baudrate_comboBox.SelectedIndex = dataComm.nBoo;
                }
                else
                {
                    // Falls back to the highest rate the inverter list offers.
                    Baudrate_comboBox.SelectedIndex = Baudrate_comboBox.Items.Count - 1;
                }

                Flow_comboBox.SelectedIndex = dataComm.nDTR_RTS;
                Length_comboBox.SelectedIndex = dataComm.nByteSize;
                Parity_comboBox.SelectedIndex = dataComm.nParity;
                StopBit_comboBox.SelectedIndex = dataComm.nStopBits;
                USB_comboBox.SelectedIndex = dataComm.nUSBConTarget;
                Type_comboBox.SelectedIndex = dataComm.nPortKind;
                Parameter_textBox.Text = dataComm.aszParameter;
                PortNo_textBox.Text = dataComm.aszPortNo;
            }
        }

        /// <summary>
        ///<para> When the Type is changed to SX. </para>
        /// </summary>
        /// <param name="sender">change EventHandler sender.</param>
        /// <param name="e">Element data</param>
        private void MICREX_Radio_CheckedChanged(object sender, EventArgs e)
        {
            if (MICREX_Radio.Checked)
            {
                nType = CONNECT_TO_SX;
                SX_comboBox.Enabled = true;
                Board_Radio.Enabled = true;
                // The SX list has 8 rates, so the stored index is applied below without clamping.
                changeConnectType(sender, e);
                // The USB target choice applies only to the inverter. USB_Radio_CheckedChanged
                // enables it only when Inverter_Radio is checked.
                if (USB_Radio.Checked)
                {
                    USB_comboBox.Enabled = false;
                }

                // Replaces dataComm with the SX settings. The nConnectType values written by the
                // port handlers above are overwritten here.
                dataComm = DLL_API.getSetting(nType);

                // Setting Test

                Port_comboBox.SelectedIndex = dataComm.nPort;
                Baudrate_comboBox.SelectedIndex = dataComm.nBoo;
                Flow_comboBox.SelectedIndex = dataComm.nDTR_RTS;
                Length_comboBox.SelectedIndex = dataComm.nByteSize;
                Parity_comboBox.SelectedIndex = dataComm.nParity;
                StopBit_comboBox.SelectedIndex = dataComm.nStopBits;
                USB_comboBox.SelectedIndex = dataComm.nUSBConTarget;
                Type_comboBox.SelectedIndex = dataComm.nPortKind;
                Parameter_textBox.Text = dataComm.aszParameter;
                PortNo_textBox.Text = dataComm.aszPortNo;
            }
            else
            {
                SX_comboBox.Enabled = false;
                // The built-in board is offered only for SX. The selection moves to RS485 before
                // Board_Radio is disabled, so a checked radio is never left disabled.
                if (Board_Radio.Checked)
                {
                    RS485_Radio.Checked = true;
                }
                Board_Radio.Enabled = false;
            }

        }

        /// <summary>
        ///<para> When RS485 is checked . </para>
        /// </summary>
        /// <param name="sender">connect to Target EventHandler's sender .</param>
        /// <param name="e">Element data</param>
        private void RS485_Radio_CheckedChanged(object sender, EventArgs e)
        {
            if (RS485_Radio.Checked)
            {
                dataComm.nConnectType = PORT_RS485;
                Port_comboBox.Enabled = true;
                Baudrate_comboBox.Enabled = true;
                // Flow control is locked in both target types.
                Flow_comboBox.Enabled = false;
                // Data length, parity and stop bits can be edited only for SX. For the inverter
                // they keep their stored values but are locked.
                if (MICREX_Radio.Checked)
                {
                    Length_comboBox.Enabled = true;
                    Parity_comboBox.Enabled = true;
                    StopBit_comboBox.Enabled = true;
                }
                else
                {
                    Length_comboBox.Enabled = false;
                    Parity_comboBox.Enabled = false;
                    StopBit_comboBox.Enabled = false;
                }
            }
            else
            {
                // The serial fields are locked for USB and board connections. Their values stay in
                // the combo boxes and GetUserData still saves them.
                Port_comboBox.Enabled = false;
                Baudrate_comboBox.Enabled = false;
                Flow_comboBox.Enabled = false;
                Length_comboBox.Enabled = false;
                Parity_comboBox.Enabled = false;
                StopBit_comboBox.Enabled = false;
            }
        }

        /// <summary>
        ///<para> When USB is checked . </para>
        /// </summary>
        /// <param name="sender">connect to Target EventHandler's sender .</param>
        /// <param name="e">Element data</param>
        private void USB_Radio_CheckedChanged(object sender, EventArgs e)
        {
            if (USB_Radio.Checked)
            {
                // The USB target combo is enabled only for the inverter, whichever type triggered
                // this call.
                dataComm.nConnectType = PORT_USB;
                if (Inverter_Radio.Checked)
                {
                    USB_comboBox.Enabled = true;
                }
            }
            else
            {
                USB_comboBox.Enabled = false;
            }

        }

        /// <summary>
        ///<para> When Board is checked . </para>
        /// </summary>
        /// <param name="sender">connect to Target EventHandler's sender .</param>
        /// <param name="e">Element data</param>
        private void Board_Radio_CheckedChanged(object sender, EventArgs e)
        {
            if (Board_Radio.Checked)
            {
                dataComm.nConnectType = PORT_BOARD;
                Type_comboBox.Enabled = false;   //Notation CH1
                Parameter_textBox.Enabled = false;
                PortNo_textBox.Enabled = false;
            }
            else
            {
                Type_comboBox.Enabled = false;   //Notation CH1
                Parameter_textBox.Enabled = false;
                PortNo_textBox.Enabled = false;
            }

        }

        /// <summary>
        /// Setting Baudrate Combobox
        /// </summary>
        private void Set_BaudRate()
        {
            // The previous selection is saved before Clear resets SelectedIndex to -1.
            int baudrate = Baudrate_comboBox.SelectedIndex;
            Baudrate_comboBox.Items.Clear();
            if (Inverter_Radio.Checked)
            {
                string[] text = { Resources.Str_Bps2400, Resources.Str_Bps4800, Resources.Str_Bps9600, Resources.Str_Bps19200, Resources.Str_Bps38400 };
                Baudrate_comboBox.Items.AddRange(text);
            }
            else if (MICREX_Radio.Checked)
            {
                string[] text = { Resources.Str_Bps2400, Resources.Str_Bps4800, Resources.Str_Bps9600, Resources.Str_Bps19200, Resources.Str_Bps38400, Resources.Str_Bps57600, Resources.Str_Bps76800, Resources.Str_Bps115200 };
                Baudrate_comboBox.Items.AddRange(text);
            }
            // Keeps the old index when it lies inside the new list and clamps it to the last item
            // otherwise. For example, index 7 (8 SX rates) becomes 4 when the inverter list of 5
            // is loaded. An index equal to Count-1 takes the else branch and gives the same
            // result.
            if (Baudrate_comboBox.Items.Count - 1 > baudrate)
            {
                Baudrate_comboBox.SelectedIndex = baudrate;
            }
            else
            {
                Baudrate_comboBox.SelectedIndex = Baudrate_comboBox.Items.Count - 1;
            }
        }

        /// <summary>
        /// <para> Get radio value.</para>
        /// </summary>
        /// <returns>return value returns getValueByRadio.</returns>
        private int getValueByRadio()
        {
            /* RS485=0, */
            if (RS485_Radio.Checked)
            {
                return (PORT_RS485);
            }
            /* USB=1 */
            if (USB_Radio.Checked)
            {
                return (PORT_USB);
            }
            /* BUILUTIN_CARD=2 */
            if (Board_Radio.Checked)
            {
                return (PORT_BOARD);
            }

            // Reached only when no port radio is checked.
            return (PORT_ERROR);
        }

        /// <summary>
        /// Getting UI data
        /// </summary>
        private void GetUserData()
        {
            // PortKind
            dataComm.nConnectType = getValueByRadio();

            dataComm.nPort = Port_comboBox.SelectedIndex;
            dataComm.nBoo = Baudrate_comboBox.SelectedIndex;
            dataComm.nByteSize = Length_comboBox.SelectedIndex;
            dataComm.nParity = Parity_comboBox.SelectedIndex;
            dataComm.nStopBits = StopBit_comboBox.SelectedIndex;
            dataComm.nDTR_RTS = Flow_comboBox.SelectedIndex;
            dataComm.nUSBConTarget = USB_comboBox.SelectedIndex;
            dataComm.nSxBusNo = SX_comboBox.SelectedIndex;
            dataComm.aszParameter = Parameter_textBox.Text;
            dataComm.aszPortNo = PortNo_textBox.Text;
            dataComm.nPortKind = Type_comboBox.SelectedIndex;		// CH1
            dataComm.nRetry = Retrying_comboBox.SelectedIndex;
            dataComm.nTime_Out = TimeOut_comboBox.SelectedIndex;

        }

        /// <summary>
        /// <para> OK button click event</para>
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">object</param>
        private void OK_button_Click(object sender, EventArgs e)
        {
            // setType runs before the UI values are collected. Its result decides whether the
            // settings are stored under one type or both.
            int ret = DLL_API.setType(nType);
            GetUserData();
            if (ret == 0)
            {
                DLL_API.setSetting(nType, dataComm);
            }
            else
            {
                // When setType fails, the same settings are written under both types: first the
                // other type, then the current one. For example, nType 1 writes type 0 and then
                // type 1.
                int name = (nType == CONNECT_TO_SX) ? CONNECT_TO_INVERTER : CONNECT_TO_SX;
                DLL_API.setSetting(name, dataComm);
                name = (nType == CONNECT_TO_SX) ? CONNECT_TO_SX : CONNECT_TO_INVERTER;
                DLL_API.setSetting(name, dataComm);
            }

            DLL_API.setCheck(bCheck);

            // OK_button has DialogResult.OK, so the caller's ShowDialog returns OK after Close.
            Close();
        }

        /// <summary>
        /// <para> ConnectionSetup_button click event</para>
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">object</param>
        private void ConnectionSetup_button_Click(object sender, EventArgs e)
        {
            /* communication setting change */
            int ret = DLL_API.setType(nType);
            GetUserData();
            if (ret == 0)
            {
                DLL_API.setSetting(nType, dataComm);
            }
            else
            {
                int name = (nType == CONNECT_TO_SX) ? CONNECT_TO_INVERTER : CONNECT_TO_SX;
                DLL_API.setSetting(name, dataComm);
                name = (nType == CONNECT_TO_SX) ? CONNECT_TO_SX : CONNECT_TO_INVERTER;
                DLL_API.setSetting(name, dataComm);
            }

            // A failure here only shows a warning. The connection dialog still opens with the
            // settings saved above.
            if (API.Loader_Com_InitializeConnectInfo() != 0)
            {
                Common.dispError(Resources.WarnMsg_FileOpen);
            }

            /* communication setting check */
            DLL_API.setCheck(bCheck);

            /* Show Connection setting form */
            bool isTPConnect = dataComm.IsTPConnect();
            // isTPConnect comes from the settings just collected, so the connection dialog
            // reflects the current choices, not the ones loaded at open.
            ConnectionForm connectionForm = new ConnectionForm(isTPConnect, bActive);

            connectionForm.StartPosition = FormStartPosition.CenterParent;
            // The connection dialog gets this dialog's owner, not this dialog, as its owner.
            connectionForm.Owner = this.Owner;

            connectionForm.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            connectionForm.Dispose();
        }

        /// <summary>
        /// <para> ConnectedCheckcheckBox check changed event</para>
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">object</param>
        private void ConnectedCheckcheckBox_CheckedChanged(object sender, EventArgs e)
        {
            bCheck = ConnectedCheckcheckBox.Checked;
        }

        /// <summary>
        /// <para> Parameter_textBox key press event</para>
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">object</param>
        private void Parameter_textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only numeric value.
            if ((e.KeyChar < '0' || '9' < e.KeyChar) &&
               (e.KeyChar != '.' && e.KeyChar != '\b'))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// <para> PortNo_textBox key press event</para>
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">object</param>
        private void PortNo_textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only numeric value.
            if ((e.KeyChar < '0' || '9' < e.KeyChar) &&
               (e.KeyChar != '\b'))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// <para> Parameter_textBox validated event</para>
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">object</param>
        private void Parameter_textBox_Validated(object sender, EventArgs e)
        {
            // An empty entry is refused and the value saved by Parameter_textBox_Enter is
            // restored.
            if (Parameter_textBox.Text == "")
            {
                Common.dispWarning(Resources.WarnMsg_NotParamater);
                Parameter_textBox.Text = Paramater;
            }
        }

        /// <summary>
        /// <para> Parameter_textBox Enter event</para>
        /// <para>save Paramater</para>
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">object</param>
        private void Parameter_textBox_Enter(object sender, EventArgs e)
        {
            // Saved on entry so Parameter_textBox_Validated can restore it if the box is left
            // empty.
            Paramater = Parameter_textBox.Text;
        }

        /// <summary>
        /// <para> PortNo_textBox Enter event</para>
        /// <para>save PortNo</para>
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">object</param>
        private void PortNo_textBox_Enter(object sender, EventArgs e)
        {
            // Saved on entry so PortNo_textBox_Validated can restore it if the box is left empty.
            PortNo = PortNo_textBox.Text;
        }

        /// <summary>
        /// <para> PortNo_textBox validated event</para>
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">object</param>
        private void PortNo_textBox_Validated(object sender, EventArgs e)
        {
            // An empty port number is refused and the value from focus entry is restored.
            if (PortNo_textBox.Text == "")
            {
                Common.dispWarning(Resources.WarnMsg_NotPortNo);
                PortNo_textBox.Text = PortNo;
            }
        }

        /// <summary>
        /// <para> Release resources.</para>
        /// </summary>  
        /// <param name="disposing">true to release managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
