/*
 * Lets other code switch the main form's toolbar buttons on and off through bool properties, each
 * reading and writing one button's Enabled flag, so callers never touch the buttons themselves.
 * Also declares a small private holder for two connection flags.
 */
namespace ALRIRIO
{
    public partial class MainForm
    {
        /// <summary>
        /// Reading returns the button's current Enabled value, so a button disabled elsewhere also
        /// reads false here.
        /// </summary>
        public bool TSB_Save_Enabled
        {
            get { return Save_ToolStripButton.Enabled; }
            set { Save_ToolStripButton.Enabled = value; }
        }
        public bool TSB_Print_Enabled
        {
            get { return Print_ToolStripButton.Enabled; }
            set { Print_ToolStripButton.Enabled = value; }
        }
        public bool TSB_PrintPreview_Enabled
        {
            get { return PrintPreview_ToolStripButton.Enabled; }
            set { PrintPreview_ToolStripButton.Enabled = value; }
        }
        public bool TSB_Cutout_Enabled
        {
            get { return Cutout_ToolStripButton.Enabled; }
            set { Cutout_ToolStripButton.Enabled = value; }
        }
        public bool TSB_Copy_Enabled
        {
            get { return Copy_ToolStripButton.Enabled; }
            set { Copy_ToolStripButton.Enabled = value; }
        }
        public bool TSB_Putting_Enabled
        {
            get { return Putting_ToolStripButton.Enabled; }
            set { Putting_ToolStripButton.Enabled = value; }
        }
        public bool TSB_FuncCodeInfo_Enabled
        {
            get { return FuncCodeInfo_ToolStripButton.Enabled; }
            set { FuncCodeInfo_ToolStripButton.Enabled = value; }
        }

        /// <summary>
        /// Maps to the FuncCodeRetrieval button, not to the button behind TSB_FuncCodeInfo_Enabled.
        /// </summary>
        public bool TSB_FuncCode_Enabled
        {
            get { return FuncCodeRetrieval_ToolStripButton.Enabled; }
            set { FuncCodeRetrieval_ToolStripButton.Enabled = value; }
        }        
        public bool TSB_RealTime_Enabled
        {
            get { return RealTime_ToolStripButton.Enabled; }
            set { RealTime_ToolStripButton.Enabled = value; }
        }
        public bool TSB_Historical_Enabled
        {
            get { return Historical_ToolStripButton.Enabled; }
            set { Historical_ToolStripButton.Enabled = value; }
        }

        // 接続状態格納用
        private class ConnectionStatus
        {
            public bool isAlarm;
            public bool isProcessing;

            /// <summary>
            /// Both flags start false, so a new instance reads as neither in alarm nor processing.
            /// </summary>
            public ConnectionStatus()
            {
                this.isAlarm = false;
                this.isProcessing = false;
            }
        }
    }
}
