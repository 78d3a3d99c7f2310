using System.ComponentModel;
using System.Windows.Forms;

namespace ALRIRIO
{
    partial class CommunicationForm
    {
        private IContainer components;
        private GroupBox Connection_groupBox;
        private Label SX_Label;
        private RadioButton MICREX_Radio;
        private RadioButton Inverter_Radio;
        private ComboBox SX_comboBox;
        private GroupBox Port_groupBox;
        private Label BaudratLabel;
        private Label Port_Label;
        private RadioButton RS485_Radio;
        private Label StopBit_Label;
        private Label Parity_Label;
        private Label Length_Label;
        private Label FlowLabel;
        private ComboBox Parity_comboBox;
        private ComboBox Length_comboBox;
        private ComboBox Flow_comboBox;
        private ComboBox Baudrate_comboBox;
        private ComboBox Port_comboBox;
        private Label Parameter_Label;
        private Label Type_Label;
        private RadioButton Board_Radio;
        private RadioButton USB_Radio;
        private TextBox Parameter_textBox;
        private ComboBox Type_comboBox;
        private ComboBox USB_comboBox;
        private ComboBox StopBit_comboBox;
        private GroupBox Condition_groupBox;
        private ComboBox TimeOut_comboBox;
        private ComboBox Retrying_comboBox;
        private Label TimeOut_Label;
        private Label Retrying_Label;
        private CheckBox ConnectedCheckcheckBox;
        private Button ConnectionSetup_button;
        private Button OK_button;
        private Button Cancel_button;
        private TextBox PortNo_textBox;
        private Label PortNo_Label;

        /// <summary>
        /// Reads the combo box items stored in the resources as "key", "key1", "key2", ...
        /// </summary>
        private static object[] GetResourceItems(ComponentResourceManager resources, string key, int count)
        {
            object[] items = new object[count];
            for (int i = 0; i < count; i++)
            {
                items[i] = resources.GetString(i == 0 ? key : key + i);
            }
            return items;
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CommunicationForm));
            this.Connection_groupBox = new GroupBox();
            this.SX_comboBox = new ComboBox();
            this.SX_Label = new Label();
            this.MICREX_Radio = new RadioButton();
            this.Inverter_Radio = new RadioButton();
            this.Port_groupBox = new GroupBox();
            this.PortNo_textBox = new TextBox();
            this.PortNo_Label = new Label();
            this.Parameter_textBox = new TextBox();
            this.Type_comboBox = new ComboBox();
            this.USB_comboBox = new ComboBox();
            this.StopBit_comboBox = new ComboBox();
            this.Parity_comboBox = new ComboBox();
            this.Length_comboBox = new ComboBox();
            this.Flow_comboBox = new ComboBox();
            this.Baudrate_comboBox = new ComboBox();
            this.Port_comboBox = new ComboBox();
            this.Parameter_Label = new Label();
            this.Type_Label = new Label();
            this.Board_Radio = new RadioButton();
            this.USB_Radio = new RadioButton();
            this.StopBit_Label = new Label();
            this.Parity_Label = new Label();
            this.Length_Label = new Label();
            this.FlowLabel = new Label();
            this.BaudratLabel = new Label();
            this.Port_Label = new Label();
            this.RS485_Radio = new RadioButton();
            this.Condition_groupBox = new GroupBox();
            this.TimeOut_comboBox = new ComboBox();
            this.Retrying_comboBox = new ComboBox();
            this.TimeOut_Label = new Label();
            this.Retrying_Label = new Label();
            this.ConnectedCheckcheckBox = new CheckBox();
            this.ConnectionSetup_button = new Button();
            this.OK_button = new Button();
            this.Cancel_button = new Button();
            this.Connection_groupBox.SuspendLayout();
            this.Port_groupBox.SuspendLayout();
            this.Condition_groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // Connection_groupBox
            // 
            resources.ApplyResources(this.Connection_groupBox, "Connection_groupBox");
            this.Connection_groupBox.Controls.Add(this.SX_comboBox);
            this.Connection_groupBox.Controls.Add(this.SX_Label);
            this.Connection_groupBox.Controls.Add(this.MICREX_Radio);
            this.Connection_groupBox.Controls.Add(this.Inverter_Radio);
            this.Connection_groupBox.Name = "Connection_groupBox";
            this.Connection_groupBox.TabStop = false;
            // 
            // SX_comboBox
            // 
            resources.ApplyResources(this.SX_comboBox, "SX_comboBox");
            this.SX_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.SX_comboBox.FormattingEnabled = true;
            this.SX_comboBox.Items.AddRange(GetResourceItems(resources, "SX_comboBox.Items", 255));
            this.SX_comboBox.Name = "SX_comboBox";
            // 
            // SX_Label
            // 
            resources.ApplyResources(this.SX_Label, "SX_Label");
            this.SX_Label.Name = "SX_Label";
            // 
            // MICREX_Radio
            // 
            resources.ApplyResources(this.MICREX_Radio, "MICREX_Radio");
            this.MICREX_Radio.Name = "MICREX_Radio";
            this.MICREX_Radio.UseVisualStyleBackColor = true;
            this.MICREX_Radio.CheckedChanged += new System.EventHandler(this.MICREX_Radio_CheckedChanged);
            // 
            // Inverter_Radio
            // 
            resources.ApplyResources(this.Inverter_Radio, "Inverter_Radio");
            this.Inverter_Radio.Checked = true;
            this.Inverter_Radio.Name = "Inverter_Radio";
            this.Inverter_Radio.TabStop = true;
            this.Inverter_Radio.UseVisualStyleBackColor = true;
            this.Inverter_Radio.CheckedChanged += new System.EventHandler(this.Inverter_Radio_CheckedChanged);
            // 
            // Port_groupBox
            // 
            resources.ApplyResources(this.Port_groupBox, "Port_groupBox");
            this.Port_groupBox.Controls.Add(this.PortNo_textBox);
            this.Port_groupBox.Controls.Add(this.PortNo_Label);
            this.Port_groupBox.Controls.Add(this.Parameter_textBox);
            this.Port_groupBox.Controls.Add(this.Type_comboBox);
            this.Port_groupBox.Controls.Add(this.USB_comboBox);
            this.Port_groupBox.Controls.Add(this.StopBit_comboBox);
            this.Port_groupBox.Controls.Add(this.Parity_comboBox);
            this.Port_groupBox.Controls.Add(this.Length_comboBox);
            this.Port_groupBox.Controls.Add(this.Flow_comboBox);
            this.Port_groupBox.Controls.Add(this.Baudrate_comboBox);
            this.Port_groupBox.Controls.Add(this.Port_comboBox);
            this.Port_groupBox.Controls.Add(this.Parameter_Label);
            this.Port_groupBox.Controls.Add(this.Type_Label);
            this.Port_groupBox.Controls.Add(this.Board_Radio);
            this.Port_groupBox.Controls.Add(this.USB_Radio);
            this.Port_groupBox.Controls.Add(this.StopBit_Label);
            this.Port_groupBox.Controls.Add(this.Parity_Label);
            this.Port_groupBox.Controls.Add(this.Length_Label);
            this.Port_groupBox.Controls.Add(this.FlowLabel);
            this.Port_groupBox.Controls.Add(this.BaudratLabel);
            this.Port_groupBox.Controls.Add(this.Port_Label);
            this.Port_groupBox.Controls.Add(this.RS485_Radio);
            this.Port_groupBox.Name = "Port_groupBox";
            this.Port_groupBox.TabStop = false;
            // 
            // PortNo_textBox
            // 
            resources.ApplyResources(this.PortNo_textBox, "PortNo_textBox");
            this.PortNo_textBox.Name = "PortNo_textBox";
            this.PortNo_textBox.Enter += new System.EventHandler(this.PortNo_textBox_Enter);
            this.PortNo_textBox.KeyPress += new KeyPressEventHandler(this.PortNo_textBox_KeyPress);
            this.PortNo_textBox.Validated += new System.EventHandler(this.PortNo_textBox_Validated);
            // 
            // PortNo_Label
            // 
            resources.ApplyResources(this.PortNo_Label, "PortNo_Label");
            this.PortNo_Label.Name = "PortNo_Label";
            // 
            // Parameter_textBox
            // 
            resources.ApplyResources(this.Parameter_textBox, "Parameter_textBox");
            this.Parameter_textBox.Name = "Parameter_textBox";
            this.Parameter_textBox.Enter += new System.EventHandler(this.Parameter_textBox_Enter);
            this.Parameter_textBox.KeyPress += new KeyPressEventHandler(this.Parameter_textBox_KeyPress);
            this.Parameter_textBox.Validated += new System.EventHandler(this.Parameter_textBox_Validated);
            // 
            // Type_comboBox
            // 
            resources.ApplyResources(this.Type_comboBox, "Type_comboBox");
            this.Type_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Type_comboBox.FormattingEnabled = true;
            this.Type_comboBox.Items.AddRange(GetResourceItems(resources, "Type_comboBox.Items", 1));
            this.Type_comboBox.Name = "Type_comboBox";
            // 
            // USB_comboBox
            // 
            resources.ApplyResources(this.USB_comboBox, "USB_comboBox");
            this.USB_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.USB_comboBox.FormattingEnabled = true;
            this.USB_comboBox.Items.AddRange(GetResourceItems(resources, "USB_comboBox.Items", 3));
            this.USB_comboBox.Name = "USB_comboBox";
            // 
            // StopBit_comboBox
            // 
            resources.ApplyResources(this.StopBit_comboBox, "StopBit_comboBox");
            this.StopBit_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.StopBit_comboBox.FormattingEnabled = true;
            this.StopBit_comboBox.Items.AddRange(GetResourceItems(resources, "StopBit_comboBox.Items", 2));
            this.StopBit_comboBox.Name = "StopBit_comboBox";
            // 
            // Parity_comboBox
            // 
            resources.ApplyResources(this.Parity_comboBox, "Parity_comboBox");
            this.Parity_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Parity_comboBox.FormattingEnabled = true;
            this.Parity_comboBox.Items.AddRange(GetResourceItems(resources, "Parity_comboBox.Items", 3));
            this.Parity_comboBox.Name = "Parity_comboBox";
            // 
            // Length_comboBox
            // 
            resources.ApplyResources(this.Length_comboBox, "Length_comboBox");
            this.Length_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Length_comboBox.FormattingEnabled = true;
            this.Length_comboBox.Items.AddRange(GetResourceItems(resources, "Length_comboBox.Items", 2));
            this.Length_comboBox.Name = "Length_comboBox";
            // 
            // Flow_comboBox
            // 
            resources.ApplyResources(this.Flow_comboBox, "Flow_comboBox");
            this.Flow_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Flow_comboBox.FormattingEnabled = true;
            this.Flow_comboBox.Items.AddRange(GetResourceItems(resources, "Flow_comboBox.Items", 2));
            this.Flow_comboBox.Name = "Flow_comboBox";
            // 
            // Baudrate_comboBox
            // 
            resources.ApplyResources(this.Baudrate_comboBox, "Baudrate_comboBox");
            this.Baudrate_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Baudrate_comboBox.FormattingEnabled = true;
            this.Baudrate_comboBox.Items.AddRange(GetResourceItems(resources, "Baudrate_comboBox.Items", 5));
            this.Baudrate_comboBox.Name = "Baudrate_comboBox";
            // 
            // Port_comboBox
            // 
            resources.ApplyResources(this.Port_comboBox, "Port_comboBox");
            this.Port_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Port_comboBox.FormattingEnabled = true;
            this.Port_comboBox.Items.AddRange(GetResourceItems(resources, "Port_comboBox.Items", 255));
            this.Port_comboBox.Name = "Port_comboBox";
            // 
            // Parameter_Label
            // 
            resources.ApplyResources(this.Parameter_Label, "Parameter_Label");
            this.Parameter_Label.Name = "Parameter_Label";
            // 
            // Type_Label
            // 
            resources.ApplyResources(this.Type_Label, "Type_Label");
            this.Type_Label.Name = "Type_Label";
            // 
            // Board_Radio
            // 
            resources.ApplyResources(this.Board_Radio, "Board_Radio");
            this.Board_Radio.Name = "Board_Radio";
            this.Board_Radio.UseVisualStyleBackColor = true;
            this.Board_Radio.CheckedChanged += new System.EventHandler(this.Board_Radio_CheckedChanged);
            // 
            // USB_Radio
            // 
            resources.ApplyResources(this.USB_Radio, "USB_Radio");
            this.USB_Radio.Name = "USB_Radio";
            this.USB_Radio.UseVisualStyleBackColor = true;
            this.USB_Radio.CheckedChanged += new System.EventHandler(this.USB_Radio_CheckedChanged);
            // 
            // StopBit_Label
            // 
            resources.ApplyResources(this.StopBit_Label, "StopBit_Label");
            this.StopBit_Label.Name = "StopBit_Label";
            // 
            // Parity_Label
            // 
            resources.ApplyResources(this.Parity_Label, "Parity_Label");
            this.Parity_Label.Name = "Parity_Label";
            // 
            // Length_Label
            // 
            resources.ApplyResources(this.Length_Label, "Length_Label");
            this.Length_Label.Name = "Length_Label";
            // 
            // FlowLabel
            // 
            resources.ApplyResources(this.FlowLabel, "FlowLabel");
            this.FlowLabel.Name = "FlowLabel";
            // 
            // BaudratLabel
            // 
            resources.ApplyResources(this.BaudratLabel, "BaudratLabel");
            this.BaudratLabel.Name = "BaudratLabel";
            // 
            // Port_Label
            // 
            resources.ApplyResources(this.Port_Label, "Port_Label");
            this.Port_Label.Name = "Port_Label";
            // 
            // RS485_Radio
            // 
            resources.ApplyResources(this.RS485_Radio, "RS485_Radio");
            this.RS485_Radio.Name = "RS485_Radio";
            this.RS485_Radio.UseVisualStyleBackColor = true;
            this.RS485_Radio.CheckedChanged += new System.EventHandler(this.RS485_Radio_CheckedChanged);
            // 
            // Condition_groupBox
            // 
            resources.ApplyResources(this.Condition_groupBox, "Condition_groupBox");
            this.Condition_groupBox.Controls.Add(this.TimeOut_comboBox);
            this.Condition_groupBox.Controls.Add(this.Retrying_comboBox);
            this.Condition_groupBox.Controls.Add(this.TimeOut_Label);
            this.Condition_groupBox.Controls.Add(this.Retrying_Label);
            this.Condition_groupBox.Name = "Condition_groupBox";
            this.Condition_groupBox.TabStop = false;
            // 
            // TimeOut_comboBox
            // 
            resources.ApplyResources(this.TimeOut_comboBox, "TimeOut_comboBox");
            this.TimeOut_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.TimeOut_comboBox.FormattingEnabled = true;
            this.TimeOut_comboBox.Items.AddRange(GetResourceItems(resources, "TimeOut_comboBox.Items", 27));
            this.TimeOut_comboBox.Name = "TimeOut_comboBox";
            // 
            // Retrying_comboBox
            // 
            resources.ApplyResources(this.Retrying_comboBox, "Retrying_comboBox");
            this.Retrying_comboBox.FormattingEnabled = true;
            this.Retrying_comboBox.Items.AddRange(GetResourceItems(resources, "Retrying_comboBox.Items", 11));
            this.Retrying_comboBox.Name = "Retrying_comboBox";
            // 
            // TimeOut_Label
            // 
            resources.ApplyResources(this.TimeOut_Label, "TimeOut_Label");
            this.TimeOut_Label.Name = "TimeOut_Label";
            // 
            // Retrying_Label
            // 
            resources.ApplyResources(this.Retrying_Label, "Retrying_Label");
            this.Retrying_Label.Name = "Retrying_Label";
            // 
            // ConnectedCheckcheckBox
            // 
            resources.ApplyResources(this.ConnectedCheckcheckBox, "ConnectedCheckcheckBox");
            this.ConnectedCheckcheckBox.Name = "ConnectedCheckcheckBox";
            this.ConnectedCheckcheckBox.UseVisualStyleBackColor = true;
            this.ConnectedCheckcheckBox.CheckedChanged += new System.EventHandler(this.ConnectedCheckcheckBox_CheckedChanged);
            // 
            // ConnectionSetup_button
            // 
            resources.ApplyResources(this.ConnectionSetup_button, "ConnectionSetup_button");
            this.ConnectionSetup_button.Name = "ConnectionSetup_button";
            this.ConnectionSetup_button.UseVisualStyleBackColor = true;
            this.ConnectionSetup_button.Click += new System.EventHandler(this.ConnectionSetup_button_Click);
            // 
            // OK_button
            // 
            resources.ApplyResources(this.OK_button, "OK_button");
            this.OK_button.DialogResult = DialogResult.OK;
            this.OK_button.Name = "OK_button";
            this.OK_button.UseVisualStyleBackColor = true;
            this.OK_button.Click += new System.EventHandler(this.OK_button_Click);
            // 
            // Cancel_button
            // 
            resources.ApplyResources(this.Cancel_button, "Cancel_button");
            this.Cancel_button.DialogResult = DialogResult.Cancel;
            this.Cancel_button.Name = "Cancel_button";
            this.Cancel_button.UseVisualStyleBackColor = true;
            // 
            // CommunicationForm
            // 
            this.AcceptButton = this.OK_button;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.Cancel_button;
            this.Controls.Add(this.Cancel_button);
            this.Controls.Add(this.OK_button);
            this.Controls.Add(this.ConnectionSetup_button);
            this.Controls.Add(this.ConnectedCheckcheckBox);
            this.Controls.Add(this.Condition_groupBox);
            this.Controls.Add(this.Port_groupBox);
            this.Controls.Add(this.Connection_groupBox);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CommunicationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.CommunicationForm_Load);
            this.Connection_groupBox.ResumeLayout(false);
            this.Connection_groupBox.PerformLayout();
            this.Port_groupBox.ResumeLayout(false);
            this.Port_groupBox.PerformLayout();
            this.Condition_groupBox.ResumeLayout(false);
            this.Condition_groupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
