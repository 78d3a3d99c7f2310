namespace ALRIRIO
{
    partial class RealTimeTraceForm {
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RealTimeTraceForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.button_ReLoad = new System.Windows.Forms.Button();
            this.button_RtmDetailInfo = new System.Windows.Forms.Button();
            this.button_Import = new System.Windows.Forms.Button();
            this.button_Resize = new System.Windows.Forms.Button();
            this.tabControl_Setting = new System.Windows.Forms.TabControl();
            this.tabPage_Mon = new System.Windows.Forms.TabPage();
            this.groupBox_CursorValue = new System.Windows.Forms.GroupBox();
            this.panel_MonTabBack = new System.Windows.Forms.Panel();
            this.panel_MonTab = new System.Windows.Forms.Panel();
            this.groupBox_Mon_Spr = new System.Windows.Forms.GroupBox();
            this.label_CursorA = new System.Windows.Forms.Label();
            this.label_CursorB = new System.Windows.Forms.Label();
            this.vScrollBar_MonTab = new System.Windows.Forms.VScrollBar();
            this.label_CursorAB = new System.Windows.Forms.Label();
            this.tabPage_Graph = new System.Windows.Forms.TabPage();
            this.groupBox_SelectCH = new System.Windows.Forms.GroupBox();
            this.panel_GraphTabBack = new System.Windows.Forms.Panel();
            this.panel_GraphTab = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.radioButton_D_CH_16 = new System.Windows.Forms.RadioButton();
            this.radioButton_D_CH_14 = new System.Windows.Forms.RadioButton();
            this.radioButton_D_CH_15 = new System.Windows.Forms.RadioButton();
            this.radioButton_D_CH_13 = new System.Windows.Forms.RadioButton();
            this.radioButton_D_CH_12 = new System.Windows.Forms.RadioButton();
            this.radioButton_D_CH_11 = new System.Windows.Forms.RadioButton();
            this.radioButton_D_CH_10 = new System.Windows.Forms.RadioButton();
            this.radioButton_D_CH_9 = new System.Windows.Forms.RadioButton();
            this.radioButton_A_CH_8 = new System.Windows.Forms.RadioButton();
            this.radioButton_A_CH_7 = new System.Windows.Forms.RadioButton();
            this.radioButton_A_CH_6 = new System.Windows.Forms.RadioButton();
            this.radioButton_A_CH_5 = new System.Windows.Forms.RadioButton();
            this.radioButton_A_CH_1 = new System.Windows.Forms.RadioButton();
            this.radioButton_D_CH_8 = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.radioButton_D_CH_7 = new System.Windows.Forms.RadioButton();
            this.radioButton_A_CH_2 = new System.Windows.Forms.RadioButton();
            this.radioButton_D_CH_6 = new System.Windows.Forms.RadioButton();
            this.radioButton_A_CH_3 = new System.Windows.Forms.RadioButton();
            this.radioButton_D_CH_5 = new System.Windows.Forms.RadioButton();
            this.radioButton_A_CH_4 = new System.Windows.Forms.RadioButton();
            this.radioButton_D_CH_4 = new System.Windows.Forms.RadioButton();
            this.radioButton_D_CH_1 = new System.Windows.Forms.RadioButton();
            this.radioButton_D_CH_3 = new System.Windows.Forms.RadioButton();
            this.radioButton_D_CH_2 = new System.Windows.Forms.RadioButton();
            this.vScrollBar_GraphTab = new System.Windows.Forms.VScrollBar();
            this.button_ColorSetting = new System.Windows.Forms.Button();
            this.groupBox_GridSubAxis = new System.Windows.Forms.GroupBox();
            this.radioButton_4Part = new System.Windows.Forms.RadioButton();
            this.radioButton_5Part = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBox_range = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox_Graph = new System.Windows.Forms.GroupBox();
            this.button_DetectPeak = new System.Windows.Forms.Button();
            this.button_YGraphAdjust = new System.Windows.Forms.Button();
            this.numericUpDown_XPos = new System.Windows.Forms.NumericUpDown();
            this.label_Graph_YSelect = new System.Windows.Forms.Label();
            this.button_ResetLinePos = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDown_scale = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDown_zoom = new System.Windows.Forms.NumericUpDown();
            this.label_Graph_MagSelect = new System.Windows.Forms.Label();
            this.numericUpDown_YPos = new System.Windows.Forms.NumericUpDown();
            this.label_Graph_XSelect = new System.Windows.Forms.Label();
            this.tabPage_Bank = new System.Windows.Forms.TabPage();
            this.button_TraceBackUpdate = new System.Windows.Forms.Button();
            this.button_FuncCodeInfo = new System.Windows.Forms.Button();
            this.button_ReadTraceBackWaveInfo = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.comboBox_Bank = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage_FileInfo = new System.Windows.Forms.TabPage();
            this._Comment = new System.Windows.Forms.Label();
            this.richTextBox_fileinfo = new System.Windows.Forms.RichTextBox();
            this.update_button = new System.Windows.Forms.Button();
            this.label_TriggerTimeView = new System.Windows.Forms.Label();
            this.label_TriggerDayView = new System.Windows.Forms.Label();
            this.label_TraceTimeView = new System.Windows.Forms.Label();
            this.label_TraceDayView = new System.Windows.Forms.Label();
            this.label_TriggerTime = new System.Windows.Forms.Label();
            this.label_TriggerDay = new System.Windows.Forms.Label();
            this.label_Time = new System.Windows.Forms.Label();
            this.label_TraceDay = new System.Windows.Forms.Label();
            this.button_Settings = new System.Windows.Forms.Button();
            this.Sampling_Label = new System.Windows.Forms.Label();
            this.hScrollBar_GrphMove = new System.Windows.Forms.HScrollBar();
            this.vScrollBar_GageH = new System.Windows.Forms.VScrollBar();
            this.groupBox_Start_Stop = new System.Windows.Forms.GroupBox();
            this.button_Start_Stop = new System.Windows.Forms.Button();
            this.groupBox_Cur = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButton_CurAB = new System.Windows.Forms.RadioButton();
            this.radioButton_CurA = new System.Windows.Forms.RadioButton();
            this.radioButton_CurB = new System.Windows.Forms.RadioButton();
            this.textBox_Time_A = new System.Windows.Forms.TextBox();
            this.textBox_Time_AB = new System.Windows.Forms.TextBox();
            this.textBox_Time_B = new System.Windows.Forms.TextBox();
            this.radioButton_Disp_Nothing = new System.Windows.Forms.RadioButton();
            this.radioButton_Disp_Vertical = new System.Windows.Forms.RadioButton();
            this.radioButton_Disp_Horizontal = new System.Windows.Forms.RadioButton();
            this.textBox_GagePos = new System.Windows.Forms.TextBox();
            this.axGrpVGLdr1 = new AxGRPVGLDRLib.AxGrpVGLdr();
            this.label_TraceTime = new System.Windows.Forms.Label();
            this.button_Copy = new System.Windows.Forms.Button();
            this.button_Save = new System.Windows.Forms.Button();
            this.textBox_traceStatus = new System.Windows.Forms.TextBox();
            this.vScrollBar_GrphMove = new System.Windows.Forms.VScrollBar();
            this.textBox_Title = new System.Windows.Forms.TextBox();
            this.hScrollBar_GageG = new System.Windows.Forms.HScrollBar();
            this.axGrpVGLdr2 = new AxGRPVGLDRLib.AxGrpVGLdr();
            this.timer_RTM = new System.Windows.Forms.Timer(this.components);
            this.timer_AutoTrace = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl_Setting.SuspendLayout();
            this.tabPage_Mon.SuspendLayout();
            this.groupBox_CursorValue.SuspendLayout();
            this.panel_MonTabBack.SuspendLayout();
            this.panel_MonTab.SuspendLayout();
            this.tabPage_Graph.SuspendLayout();
            this.groupBox_SelectCH.SuspendLayout();
            this.panel_GraphTabBack.SuspendLayout();
            this.panel_GraphTab.SuspendLayout();
            this.groupBox_GridSubAxis.SuspendLayout();
            this.groupBox_Graph.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_XPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_scale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_zoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_YPos)).BeginInit();
            this.tabPage_Bank.SuspendLayout();
            this.tabPage_FileInfo.SuspendLayout();
            this.groupBox_Start_Stop.SuspendLayout();
            this.groupBox_Cur.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axGrpVGLdr1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axGrpVGLdr2)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.button_ReLoad);
            this.splitContainer1.Panel1.Controls.Add(this.button_RtmDetailInfo);
            this.splitContainer1.Panel1.Controls.Add(this.button_Import);
            this.splitContainer1.Panel1.Controls.Add(this.button_Resize);
            this.splitContainer1.Panel1.Controls.Add(this.tabControl_Setting);
            this.splitContainer1.Panel1.Controls.Add(this.button_Settings);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.Sampling_Label);
            this.splitContainer1.Panel2.Controls.Add(this.hScrollBar_GrphMove);
            this.splitContainer1.Panel2.Controls.Add(this.vScrollBar_GageH);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox_Start_Stop);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox_Cur);
            this.splitContainer1.Panel2.Controls.Add(this.textBox_GagePos);
            this.splitContainer1.Panel2.Controls.Add(this.axGrpVGLdr1);
            this.splitContainer1.Panel2.Controls.Add(this.label_TraceTime);
            this.splitContainer1.Panel2.Controls.Add(this.button_Copy);
            this.splitContainer1.Panel2.Controls.Add(this.button_Save);
            this.splitContainer1.Panel2.Controls.Add(this.textBox_traceStatus);
            this.splitContainer1.Panel2.Controls.Add(this.vScrollBar_GrphMove);
            this.splitContainer1.Panel2.Controls.Add(this.textBox_Title);
            this.splitContainer1.Panel2.Controls.Add(this.hScrollBar_GageG);
            this.splitContainer1.Panel2.Controls.Add(this.axGrpVGLdr2);
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // button_ReLoad
            // 
            resources.ApplyResources(this.button_ReLoad, "button_ReLoad");
            this.button_ReLoad.Name = "button_ReLoad";
            this.button_ReLoad.UseVisualStyleBackColor = true;
            this.button_ReLoad.Click += new System.EventHandler(this.button_ReLoad_Click);
            // 
            // button_RtmDetailInfo
            // 
            resources.ApplyResources(this.button_RtmDetailInfo, "button_RtmDetailInfo");
            this.button_RtmDetailInfo.Name = "button_RtmDetailInfo";
            this.button_RtmDetailInfo.UseVisualStyleBackColor = true;
            this.button_RtmDetailInfo.Click += new System.EventHandler(this.button_RtmDetailInfo_Click);
            // 
            // button_Import
            // 
            resources.ApplyResources(this.button_Import, "button_Import");
            this.button_Import.Name = "button_Import";
            this.button_Import.UseVisualStyleBackColor = true;
            this.button_Import.Click += new System.EventHandler(this.button_Import_Click);
            // 
            // button_Resize
            // 
            resources.ApplyResources(this.button_Resize, "button_Resize");
            this.button_Resize.Name = "button_Resize";
            this.button_Resize.UseVisualStyleBackColor = true;
            this.button_Resize.Click += new System.EventHandler(this.button_Resize_Click);
            // 
            // tabControl_Setting
            // 
            resources.ApplyResources(this.tabControl_Setting, "tabControl_Setting");
            this.tabControl_Setting.Controls.Add(this.tabPage_Mon);
            this.tabControl_Setting.Controls.Add(this.tabPage_Graph);
            this.tabControl_Setting.Controls.Add(this.tabPage_Bank);
            this.tabControl_Setting.Controls.Add(this.tabPage_FileInfo);
            this.tabControl_Setting.Name = "tabControl_Setting";
            this.tabControl_Setting.SelectedIndex = 0;
            // 
            // tabPage_Mon
            // 
            resources.ApplyResources(this.tabPage_Mon, "tabPage_Mon");
            this.tabPage_Mon.BackColor = System.Drawing.Color.Transparent;
            this.tabPage_Mon.Controls.Add(this.groupBox_CursorValue);
            this.tabPage_Mon.Name = "tabPage_Mon";
            this.tabPage_Mon.UseVisualStyleBackColor = true;
            // 
            // groupBox_CursorValue
            // 
            resources.ApplyResources(this.groupBox_CursorValue, "groupBox_CursorValue");
            this.groupBox_CursorValue.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox_CursorValue.Controls.Add(this.panel_MonTabBack);
            this.groupBox_CursorValue.Controls.Add(this.label_CursorA);
            this.groupBox_CursorValue.Controls.Add(this.label_CursorB);
            this.groupBox_CursorValue.Controls.Add(this.vScrollBar_MonTab);
            this.groupBox_CursorValue.Controls.Add(this.label_CursorAB);
            this.groupBox_CursorValue.Name = "groupBox_CursorValue";
            this.groupBox_CursorValue.TabStop = false;
            // 
            // panel_MonTabBack
            // 
            resources.ApplyResources(this.panel_MonTabBack, "panel_MonTabBack");
            this.panel_MonTabBack.Controls.Add(this.panel_MonTab);
            this.panel_MonTabBack.Name = "panel_MonTabBack";
            // 
            // panel_MonTab
            // 
            resources.ApplyResources(this.panel_MonTab, "panel_MonTab");
            this.panel_MonTab.Controls.Add(this.groupBox_Mon_Spr);
            this.panel_MonTab.Name = "panel_MonTab";
            // 
            // groupBox_Mon_Spr
            // 
            resources.ApplyResources(this.groupBox_Mon_Spr, "groupBox_Mon_Spr");
            this.groupBox_Mon_Spr.Name = "groupBox_Mon_Spr";
            this.groupBox_Mon_Spr.TabStop = false;
            // 
            // label_CursorA
            // 
            resources.ApplyResources(this.label_CursorA, "label_CursorA");
            this.label_CursorA.Name = "label_CursorA";
            // 
            // label_CursorB
            // 
            resources.ApplyResources(this.label_CursorB, "label_CursorB");
            this.label_CursorB.Name = "label_CursorB";
            // 
            // vScrollBar_MonTab
            // 
            resources.ApplyResources(this.vScrollBar_MonTab, "vScrollBar_MonTab");
            this.vScrollBar_MonTab.Name = "vScrollBar_MonTab";
            this.vScrollBar_MonTab.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar_MonTab_Scroll);
            // 
            // label_CursorAB
            // 
            resources.ApplyResources(this.label_CursorAB, "label_CursorAB");
            this.label_CursorAB.Name = "label_CursorAB";
            // 
            // tabPage_Graph
            // 
            resources.ApplyResources(this.tabPage_Graph, "tabPage_Graph");
            this.tabPage_Graph.BackColor = System.Drawing.Color.Transparent;
            this.tabPage_Graph.Controls.Add(this.groupBox_SelectCH);
            this.tabPage_Graph.Controls.Add(this.button_ColorSetting);
            this.tabPage_Graph.Controls.Add(this.groupBox_GridSubAxis);
            this.tabPage_Graph.Controls.Add(this.label6);
            this.tabPage_Graph.Controls.Add(this.comboBox_range);
            this.tabPage_Graph.Controls.Add(this.label5);
            this.tabPage_Graph.Controls.Add(this.groupBox_Graph);
            this.tabPage_Graph.Name = "tabPage_Graph";
            this.tabPage_Graph.UseVisualStyleBackColor = true;
            // 
            // groupBox_SelectCH
            // 
            resources.ApplyResources(this.groupBox_SelectCH, "groupBox_SelectCH");
            this.groupBox_SelectCH.Controls.Add(this.panel_GraphTabBack);
            this.groupBox_SelectCH.Controls.Add(this.vScrollBar_GraphTab);
            this.groupBox_SelectCH.Name = "groupBox_SelectCH";
            this.groupBox_SelectCH.TabStop = false;
            // 
            // panel_GraphTabBack
            // 
            resources.ApplyResources(this.panel_GraphTabBack, "panel_GraphTabBack");
            this.panel_GraphTabBack.Controls.Add(this.panel_GraphTab);
            this.panel_GraphTabBack.Name = "panel_GraphTabBack";
            // 
            // panel_GraphTab
            // 
            resources.ApplyResources(this.panel_GraphTab, "panel_GraphTab");
            this.panel_GraphTab.Controls.Add(this.label2);
            this.panel_GraphTab.Controls.Add(this.radioButton_D_CH_16);
            this.panel_GraphTab.Controls.Add(this.radioButton_D_CH_14);
            this.panel_GraphTab.Controls.Add(this.radioButton_D_CH_15);
            this.panel_GraphTab.Controls.Add(this.radioButton_D_CH_13);
            this.panel_GraphTab.Controls.Add(this.radioButton_D_CH_12);
            this.panel_GraphTab.Controls.Add(this.radioButton_D_CH_11);
            this.panel_GraphTab.Controls.Add(this.radioButton_D_CH_10);
            this.panel_GraphTab.Controls.Add(this.radioButton_D_CH_9);
            this.panel_GraphTab.Controls.Add(this.radioButton_A_CH_8);
            this.panel_GraphTab.Controls.Add(this.radioButton_A_CH_7);
            this.panel_GraphTab.Controls.Add(this.radioButton_A_CH_6);
            this.panel_GraphTab.Controls.Add(this.radioButton_A_CH_5);
            this.panel_GraphTab.Controls.Add(this.radioButton_A_CH_1);
            this.panel_GraphTab.Controls.Add(this.radioButton_D_CH_8);
            this.panel_GraphTab.Controls.Add(this.groupBox5);
            this.panel_GraphTab.Controls.Add(this.radioButton_D_CH_7);
            this.panel_GraphTab.Controls.Add(this.radioButton_A_CH_2);
            this.panel_GraphTab.Controls.Add(this.radioButton_D_CH_6);
            this.panel_GraphTab.Controls.Add(this.radioButton_A_CH_3);
            this.panel_GraphTab.Controls.Add(this.radioButton_D_CH_5);
            this.panel_GraphTab.Controls.Add(this.radioButton_A_CH_4);
            this.panel_GraphTab.Controls.Add(this.radioButton_D_CH_4);
            this.panel_GraphTab.Controls.Add(this.radioButton_D_CH_1);
            this.panel_GraphTab.Controls.Add(this.radioButton_D_CH_3);
            this.panel_GraphTab.Controls.Add(this.radioButton_D_CH_2);
            this.panel_GraphTab.Name = "panel_GraphTab";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // radioButton_D_CH_16
            // 
            resources.ApplyResources(this.radioButton_D_CH_16, "radioButton_D_CH_16");
            this.radioButton_D_CH_16.Name = "radioButton_D_CH_16";
            this.radioButton_D_CH_16.UseVisualStyleBackColor = true;
            this.radioButton_D_CH_16.CheckedChanged += new System.EventHandler(this.radioButton_D_CH_16_CheckedChanged);
            // 
            // radioButton_D_CH_14
            // 
            resources.ApplyResources(this.radioButton_D_CH_14, "radioButton_D_CH_14");
            this.radioButton_D_CH_14.Name = "radioButton_D_CH_14";
            this.radioButton_D_CH_14.UseVisualStyleBackColor = true;
            this.radioButton_D_CH_14.CheckedChanged += new System.EventHandler(this.radioButton_D_CH_14_CheckedChanged);
            // 
            // radioButton_D_CH_15
            // 
            resources.ApplyResources(this.radioButton_D_CH_15, "radioButton_D_CH_15");
            this.radioButton_D_CH_15.Name = "radioButton_D_CH_15";
            this.radioButton_D_CH_15.UseVisualStyleBackColor = true;
            this.radioButton_D_CH_15.CheckedChanged += new System.EventHandler(this.radioButton_D_CH_15_CheckedChanged);
            // 
            // radioButton_D_CH_13
            // 
            resources.ApplyResources(this.radioButton_D_CH_13, "radioButton_D_CH_13");
            this.radioButton_D_CH_13.Name = "radioButton_D_CH_13";
            this.radioButton_D_CH_13.UseVisualStyleBackColor = true;
            this.radioButton_D_CH_13.CheckedChanged += new System.EventHandler(this.radioButton_D_CH_13_CheckedChanged);
            // 
            // radioButton_D_CH_12
            // 
            resources.ApplyResources(this.radioButton_D_CH_12, "radioButton_D_CH_12");
            this.radioButton_D_CH_12.Name = "radioButton_D_CH_12";
            this.radioButton_D_CH_12.UseVisualStyleBackColor = true;
            this.radioButton_D_CH_12.CheckedChanged += new System.EventHandler(this.radioButton_D_CH_12_CheckedChanged);
            // 
            // radioButton_D_CH_11
            // 
            resources.ApplyResources(this.radioButton_D_CH_11, "radioButton_D_CH_11");
            this.radioButton_D_CH_11.Name = "radioButton_D_CH_11";
            this.radioButton_D_CH_11.UseVisualStyleBackColor = true;
            this.radioButton_D_CH_11.CheckedChanged += new System.EventHandler(this.radioButton_D_CH_11_CheckedChanged);
            // 
            // radioButton_D_CH_10
            // 
            resources.ApplyResources(this.radioButton_D_CH_10, "radioButton_D_CH_10");
            this.radioButton_D_CH_10.Name = "radioButton_D_CH_10";
            this.radioButton_D_CH_10.UseVisualStyleBackColor = true;
            this.radioButton_D_CH_10.CheckedChanged += new System.EventHandler(this.radioButton_D_CH_10_CheckedChanged);
            // 
            // radioButton_D_CH_9
            // 
            resources.ApplyResources(this.radioButton_D_CH_9, "radioButton_D_CH_9");
            this.radioButton_D_CH_9.Name = "radioButton_D_CH_9";
            this.radioButton_D_CH_9.UseVisualStyleBackColor = true;
            this.radioButton_D_CH_9.CheckedChanged += new System.EventHandler(this.radioButton_D_CH_9_CheckedChanged);
            // 
            // radioButton_A_CH_8
            // 
            resources.ApplyResources(this.radioButton_A_CH_8, "radioButton_A_CH_8");
            this.radioButton_A_CH_8.Name = "radioButton_A_CH_8";
            this.radioButton_A_CH_8.UseVisualStyleBackColor = true;
            this.radioButton_A_CH_8.CheckedChanged += new System.EventHandler(this.radioButton_A_CH_8_CheckedChanged);
            // 
            // radioButton_A_CH_7
            // 
            resources.ApplyResources(this.radioButton_A_CH_7, "radioButton_A_CH_7");
            this.radioButton_A_CH_7.Name = "radioButton_A_CH_7";
            this.radioButton_A_CH_7.UseVisualStyleBackColor = true;
            this.radioButton_A_CH_7.CheckedChanged += new System.EventHandler(this.radioButton_A_CH_7_CheckedChanged);
            // 
            // radioButton_A_CH_6
            // 
            resources.ApplyResources(this.radioButton_A_CH_6, "radioButton_A_CH_6");
            this.radioButton_A_CH_6.Name = "radioButton_A_CH_6";
            this.radioButton_A_CH_6.UseVisualStyleBackColor = true;
            this.radioButton_A_CH_6.CheckedChanged += new System.EventHandler(this.radioButton_A_CH_6_CheckedChanged);
            // 
            // radioButton_A_CH_5
            // 
            resources.ApplyResources(this.radioButton_A_CH_5, "radioButton_A_CH_5");
            this.radioButton_A_CH_5.Name = "radioButton_A_CH_5";
            this.radioButton_A_CH_5.UseVisualStyleBackColor = true;
            this.radioButton_A_CH_5.CheckedChanged += new System.EventHandler(this.radioButton_A_CH_5_CheckedChanged);
            // 
            // radioButton_A_CH_1
            // 
            resources.ApplyResources(this.radioButton_A_CH_1, "radioButton_A_CH_1");
            this.radioButton_A_CH_1.Checked = true;
            this.radioButton_A_CH_1.Name = "radioButton_A_CH_1";
            this.radioButton_A_CH_1.TabStop = true;
            this.radioButton_A_CH_1.UseVisualStyleBackColor = true;
            this.radioButton_A_CH_1.CheckedChanged += new System.EventHandler(this.radioButton10_CheckedChanged);
            // 
            // radioButton_D_CH_8
            // 
            resources.ApplyResources(this.radioButton_D_CH_8, "radioButton_D_CH_8");
            this.radioButton_D_CH_8.Name = "radioButton_D_CH_8";
            this.radioButton_D_CH_8.UseVisualStyleBackColor = true;
            this.radioButton_D_CH_8.CheckedChanged += new System.EventHandler(this.radioButton_D_CH_8_CheckedChanged);
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // radioButton_D_CH_7
            // 
            resources.ApplyResources(this.radioButton_D_CH_7, "radioButton_D_CH_7");
            this.radioButton_D_CH_7.Name = "radioButton_D_CH_7";
            this.radioButton_D_CH_7.UseVisualStyleBackColor = true;
            this.radioButton_D_CH_7.CheckedChanged += new System.EventHandler(this.radioButton20_CheckedChanged);
            // 
            // radioButton_A_CH_2
            // 
            resources.ApplyResources(this.radioButton_A_CH_2, "radioButton_A_CH_2");
            this.radioButton_A_CH_2.Name = "radioButton_A_CH_2";
            this.radioButton_A_CH_2.UseVisualStyleBackColor = true;
            this.radioButton_A_CH_2.CheckedChanged += new System.EventHandler(this.radioButton11_CheckedChanged);
            // 
            // radioButton_D_CH_6
            // 
            resources.ApplyResources(this.radioButton_D_CH_6, "radioButton_D_CH_6");
            this.radioButton_D_CH_6.Name = "radioButton_D_CH_6";
            this.radioButton_D_CH_6.UseVisualStyleBackColor = true;
            this.radioButton_D_CH_6.CheckedChanged += new System.EventHandler(this.radioButton19_CheckedChanged);
            // 
            // radioButton_A_CH_3
            // 
            resources.ApplyResources(this.radioButton_A_CH_3, "radioButton_A_CH_3");
            this.radioButton_A_CH_3.Name = "radioButton_A_CH_3";
            this.radioButton_A_CH_3.UseVisualStyleBackColor = true;
            this.radioButton_A_CH_3.CheckedChanged += new System.EventHandler(this.radioButton12_CheckedChanged);
            // 
            // radioButton_D_CH_5
            // 
            resources.ApplyResources(this.radioButton_D_CH_5, "radioButton_D_CH_5");
            this.radioButton_D_CH_5.Name = "radioButton_D_CH_5";
            this.radioButton_D_CH_5.UseVisualStyleBackColor = true;
            this.radioButton_D_CH_5.CheckedChanged += new System.EventHandler(this.radioButton18_CheckedChanged);
            // 
            // radioButton_A_CH_4
            // 
            resources.ApplyResources(this.radioButton_A_CH_4, "radioButton_A_CH_4");
            this.radioButton_A_CH_4.Name = "radioButton_A_CH_4";
            this.radioButton_A_CH_4.UseVisualStyleBackColor = true;
            this.radioButton_A_CH_4.CheckedChanged += new System.EventHandler(this.radioButton13_CheckedChanged);
            // 
            // radioButton_D_CH_4
            // 
            resources.ApplyResources(this.radioButton_D_CH_4, "radioButton_D_CH_4");
            this.radioButton_D_CH_4.Name = "radioButton_D_CH_4";
            this.radioButton_D_CH_4.UseVisualStyleBackColor = true;
            this.radioButton_D_CH_4.CheckedChanged += new System.EventHandler(this.radioButton17_CheckedChanged);
            // 
            // radioButton_D_CH_1
            // 
            resources.ApplyResources(this.radioButton_D_CH_1, "radioButton_D_CH_1");
            this.radioButton_D_CH_1.Name = "radioButton_D_CH_1";
            this.radioButton_D_CH_1.UseVisualStyleBackColor = true;
            this.radioButton_D_CH_1.CheckedChanged += new System.EventHandler(this.radioButton14_CheckedChanged);
            // 
            // radioButton_D_CH_3
            // 
            resources.ApplyResources(this.radioButton_D_CH_3, "radioButton_D_CH_3");
            this.radioButton_D_CH_3.Name = "radioButton_D_CH_3";
            this.radioButton_D_CH_3.UseVisualStyleBackColor = true;
            this.radioButton_D_CH_3.CheckedChanged += new System.EventHandler(this.radioButton16_CheckedChanged);
            // 
            // radioButton_D_CH_2
            // 
            resources.ApplyResources(this.radioButton_D_CH_2, "radioButton_D_CH_2");
            this.radioButton_D_CH_2.Name = "radioButton_D_CH_2";
            this.radioButton_D_CH_2.UseVisualStyleBackColor = true;
            this.radioButton_D_CH_2.CheckedChanged += new System.EventHandler(this.radioButton15_CheckedChanged);
            // 
            // vScrollBar_GraphTab
            // 
            resources.ApplyResources(this.vScrollBar_GraphTab, "vScrollBar_GraphTab");
            this.vScrollBar_GraphTab.Name = "vScrollBar_GraphTab";
            this.vScrollBar_GraphTab.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar_GraphTab_Scroll);
            // 
            // button_ColorSetting
            // 
            resources.ApplyResources(this.button_ColorSetting, "button_ColorSetting");
            this.button_ColorSetting.Name = "button_ColorSetting";
            this.button_ColorSetting.UseVisualStyleBackColor = true;
            this.button_ColorSetting.Click += new System.EventHandler(this.button_CurLineSet_Click);
            // 
            // groupBox_GridSubAxis
            // 
            resources.ApplyResources(this.groupBox_GridSubAxis, "groupBox_GridSubAxis");
            this.groupBox_GridSubAxis.Controls.Add(this.radioButton_4Part);
            this.groupBox_GridSubAxis.Controls.Add(this.radioButton_5Part);
            this.groupBox_GridSubAxis.Name = "groupBox_GridSubAxis";
            this.groupBox_GridSubAxis.TabStop = false;
            // 
            // radioButton_4Part
            // 
            resources.ApplyResources(this.radioButton_4Part, "radioButton_4Part");
            this.radioButton_4Part.Name = "radioButton_4Part";
            this.radioButton_4Part.TabStop = true;
            this.radioButton_4Part.UseVisualStyleBackColor = true;
            this.radioButton_4Part.CheckedChanged += new System.EventHandler(this.radioButton_4Part_CheckedChanged);
            // 
            // radioButton_5Part
            // 
            resources.ApplyResources(this.radioButton_5Part, "radioButton_5Part");
            this.radioButton_5Part.Name = "radioButton_5Part";
            this.radioButton_5Part.TabStop = true;
            this.radioButton_5Part.UseVisualStyleBackColor = true;
            this.radioButton_5Part.CheckedChanged += new System.EventHandler(this.radioButton_5Part_CheckedChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // comboBox_range
            // 
            resources.ApplyResources(this.comboBox_range, "comboBox_range");
            this.comboBox_range.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_range.FormattingEnabled = true;
            this.comboBox_range.Name = "comboBox_range";
            this.comboBox_range.SelectedIndexChanged += new System.EventHandler(this.comboBox_range_SelectedIndexChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // groupBox_Graph
            // 
            resources.ApplyResources(this.groupBox_Graph, "groupBox_Graph");
            this.groupBox_Graph.Controls.Add(this.button_DetectPeak);
            this.groupBox_Graph.Controls.Add(this.button_YGraphAdjust);
            this.groupBox_Graph.Controls.Add(this.numericUpDown_XPos);
            this.groupBox_Graph.Controls.Add(this.label_Graph_YSelect);
            this.groupBox_Graph.Controls.Add(this.button_ResetLinePos);
            this.groupBox_Graph.Controls.Add(this.label4);
            this.groupBox_Graph.Controls.Add(this.numericUpDown_scale);
            this.groupBox_Graph.Controls.Add(this.label3);
            this.groupBox_Graph.Controls.Add(this.numericUpDown_zoom);
            this.groupBox_Graph.Controls.Add(this.label_Graph_MagSelect);
            this.groupBox_Graph.Controls.Add(this.numericUpDown_YPos);
            this.groupBox_Graph.Controls.Add(this.label_Graph_XSelect);
            this.groupBox_Graph.Name = "groupBox_Graph";
            this.groupBox_Graph.TabStop = false;
            // 
            // button_DetectPeak
            // 
            resources.ApplyResources(this.button_DetectPeak, "button_DetectPeak");
            this.button_DetectPeak.Name = "button_DetectPeak";
            this.button_DetectPeak.UseVisualStyleBackColor = true;
            this.button_DetectPeak.Click += new System.EventHandler(this.button_DetectPeak_Click);
            // 
            // button_YGraphAdjust
            // 
            resources.ApplyResources(this.button_YGraphAdjust, "button_YGraphAdjust");
            this.button_YGraphAdjust.Name = "button_YGraphAdjust";
            this.button_YGraphAdjust.UseVisualStyleBackColor = true;
            this.button_YGraphAdjust.Click += new System.EventHandler(this.button_YGraphAdjust_Click);
            // 
            // numericUpDown_XPos
            // 
            resources.ApplyResources(this.numericUpDown_XPos, "numericUpDown_XPos");
            this.numericUpDown_XPos.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            this.numericUpDown_XPos.Name = "numericUpDown_XPos";
            this.numericUpDown_XPos.ValueChanged += new System.EventHandler(this.numericUpDown_XPos_ValueChanged);
            // 
            // label_Graph_YSelect
            // 
            resources.ApplyResources(this.label_Graph_YSelect, "label_Graph_YSelect");
            this.label_Graph_YSelect.Name = "label_Graph_YSelect";
            // 
            // button_ResetLinePos
            // 
            resources.ApplyResources(this.button_ResetLinePos, "button_ResetLinePos");
            this.button_ResetLinePos.Name = "button_ResetLinePos";
            this.button_ResetLinePos.UseVisualStyleBackColor = true;
            this.button_ResetLinePos.Click += new System.EventHandler(this.button_ResetLinePos_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // numericUpDown_scale
            // 
            resources.ApplyResources(this.numericUpDown_scale, "numericUpDown_scale");
            this.numericUpDown_scale.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDown_scale.Name = "numericUpDown_scale";
            this.numericUpDown_scale.ValueChanged += new System.EventHandler(this.numericUpDown_scale_ValueChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // numericUpDown_zoom
            // 
            resources.ApplyResources(this.numericUpDown_zoom, "numericUpDown_zoom");
            this.numericUpDown_zoom.DecimalPlaces = 2;
            this.numericUpDown_zoom.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numericUpDown_zoom.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDown_zoom.Minimum = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numericUpDown_zoom.Name = "numericUpDown_zoom";
            this.numericUpDown_zoom.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_zoom.ValueChanged += new System.EventHandler(this.numericUpDown_zoom_ValueChanged);
            // 
            // label_Graph_MagSelect
            // 
            resources.ApplyResources(this.label_Graph_MagSelect, "label_Graph_MagSelect");
            this.label_Graph_MagSelect.Name = "label_Graph_MagSelect";
            // 
            // numericUpDown_YPos
            // 
            resources.ApplyResources(this.numericUpDown_YPos, "numericUpDown_YPos");
            this.numericUpDown_YPos.Maximum = new decimal(new int[] {
            1801,
            0,
            0,
            0});
            this.numericUpDown_YPos.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.numericUpDown_YPos.Name = "numericUpDown_YPos";
            this.numericUpDown_YPos.ValueChanged += new System.EventHandler(this.numericUpDown_YPos_ValueChanged);
            this.numericUpDown_YPos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDown_YPos_KeyDown);
            // 
            // label_Graph_XSelect
            // 
            resources.ApplyResources(this.label_Graph_XSelect, "label_Graph_XSelect");
            this.label_Graph_XSelect.Name = "label_Graph_XSelect";
            // 
            // tabPage_Bank
            // 
            resources.ApplyResources(this.tabPage_Bank, "tabPage_Bank");
            this.tabPage_Bank.BackColor = System.Drawing.Color.Transparent;
            this.tabPage_Bank.Controls.Add(this.button_TraceBackUpdate);
            this.tabPage_Bank.Controls.Add(this.button_FuncCodeInfo);
            this.tabPage_Bank.Controls.Add(this.button_ReadTraceBackWaveInfo);
            this.tabPage_Bank.Controls.Add(this.listView1);
            this.tabPage_Bank.Controls.Add(this.comboBox_Bank);
            this.tabPage_Bank.Controls.Add(this.label1);
            this.tabPage_Bank.Name = "tabPage_Bank";
            this.tabPage_Bank.UseVisualStyleBackColor = true;
            // 
            // button_TraceBackUpdate
            // 
            resources.ApplyResources(this.button_TraceBackUpdate, "button_TraceBackUpdate");
            this.button_TraceBackUpdate.Name = "button_TraceBackUpdate";
            this.button_TraceBackUpdate.UseVisualStyleBackColor = true;
            this.button_TraceBackUpdate.Click += new System.EventHandler(this.button_TraceBackUpdate_Click);
            // 
            // button_FuncCodeInfo
            // 
            resources.ApplyResources(this.button_FuncCodeInfo, "button_FuncCodeInfo");
            this.button_FuncCodeInfo.Name = "button_FuncCodeInfo";
            this.button_FuncCodeInfo.UseVisualStyleBackColor = true;
            this.button_FuncCodeInfo.Click += new System.EventHandler(this.button_FuncCodeInfo_Click);
            // 
            // button_ReadTraceBackWaveInfo
            // 
            resources.ApplyResources(this.button_ReadTraceBackWaveInfo, "button_ReadTraceBackWaveInfo");
            this.button_ReadTraceBackWaveInfo.Name = "button_ReadTraceBackWaveInfo";
            this.button_ReadTraceBackWaveInfo.UseVisualStyleBackColor = true;
            this.button_ReadTraceBackWaveInfo.Click += new System.EventHandler(this.button_ReadTraceBackWaveInf_Click);
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listView1.Name = "listView1";
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // comboBox_Bank
            // 
            resources.ApplyResources(this.comboBox_Bank, "comboBox_Bank");
            this.comboBox_Bank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Bank.FormattingEnabled = true;
            this.comboBox_Bank.Name = "comboBox_Bank";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tabPage_FileInfo
            // 
            resources.ApplyResources(this.tabPage_FileInfo, "tabPage_FileInfo");
            this.tabPage_FileInfo.Controls.Add(this._Comment);
            this.tabPage_FileInfo.Controls.Add(this.richTextBox_fileinfo);
            this.tabPage_FileInfo.Controls.Add(this.update_button);
            this.tabPage_FileInfo.Controls.Add(this.label_TriggerTimeView);
            this.tabPage_FileInfo.Controls.Add(this.label_TriggerDayView);
            this.tabPage_FileInfo.Controls.Add(this.label_TraceTimeView);
            this.tabPage_FileInfo.Controls.Add(this.label_TraceDayView);
            this.tabPage_FileInfo.Controls.Add(this.label_TriggerTime);
            this.tabPage_FileInfo.Controls.Add(this.label_TriggerDay);
            this.tabPage_FileInfo.Controls.Add(this.label_Time);
            this.tabPage_FileInfo.Controls.Add(this.label_TraceDay);
            this.tabPage_FileInfo.Name = "tabPage_FileInfo";
            this.tabPage_FileInfo.UseVisualStyleBackColor = true;
            this.tabPage_FileInfo.Enter += new System.EventHandler(this.tabPage_FileInfo_Enter);
            // 
            // _Comment
            // 
            resources.ApplyResources(this._Comment, "_Comment");
            this._Comment.Name = "_Comment";
            // 
            // richTextBox_fileinfo
            // 
            resources.ApplyResources(this.richTextBox_fileinfo, "richTextBox_fileinfo");
            this.richTextBox_fileinfo.Name = "richTextBox_fileinfo";
            // 
            // update_button
            // 
            resources.ApplyResources(this.update_button, "update_button");
            this.update_button.Name = "update_button";
            this.update_button.UseVisualStyleBackColor = true;
            this.update_button.Click += new System.EventHandler(this.update_button_Click);
            // 
            // label_TriggerTimeView
            // 
            resources.ApplyResources(this.label_TriggerTimeView, "label_TriggerTimeView");
            this.label_TriggerTimeView.Name = "label_TriggerTimeView";
            // 
            // label_TriggerDayView
            // 
            resources.ApplyResources(this.label_TriggerDayView, "label_TriggerDayView");
            this.label_TriggerDayView.Name = "label_TriggerDayView";
            // 
            // label_TraceTimeView
            // 
            resources.ApplyResources(this.label_TraceTimeView, "label_TraceTimeView");
            this.label_TraceTimeView.Name = "label_TraceTimeView";
            // 
            // label_TraceDayView
            // 
            resources.ApplyResources(this.label_TraceDayView, "label_TraceDayView");
            this.label_TraceDayView.Name = "label_TraceDayView";
            // 
            // label_TriggerTime
            // 
            resources.ApplyResources(this.label_TriggerTime, "label_TriggerTime");
            this.label_TriggerTime.Name = "label_TriggerTime";
            // 
            // label_TriggerDay
            // 
            resources.ApplyResources(this.label_TriggerDay, "label_TriggerDay");
            this.label_TriggerDay.Name = "label_TriggerDay";
            // 
            // label_Time
            // 
            resources.ApplyResources(this.label_Time, "label_Time");
            this.label_Time.Name = "label_Time";
            // 
            // label_TraceDay
            // 
            resources.ApplyResources(this.label_TraceDay, "label_TraceDay");
            this.label_TraceDay.Name = "label_TraceDay";
            // 
            // button_Settings
            // 
            resources.ApplyResources(this.button_Settings, "button_Settings");
            this.button_Settings.Name = "button_Settings";
            this.button_Settings.UseVisualStyleBackColor = true;
            this.button_Settings.Click += new System.EventHandler(this.button_Settings_Click);
            // 
            // Sampling_Label
            // 
            resources.ApplyResources(this.Sampling_Label, "Sampling_Label");
            this.Sampling_Label.Name = "Sampling_Label";
            // 
            // hScrollBar_GrphMove
            // 
            resources.ApplyResources(this.hScrollBar_GrphMove, "hScrollBar_GrphMove");
            this.hScrollBar_GrphMove.Maximum = 10;
            this.hScrollBar_GrphMove.Name = "hScrollBar_GrphMove";
            this.hScrollBar_GrphMove.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_GrphMove_Scroll);
            // 
            // vScrollBar_GageH
            // 
            resources.ApplyResources(this.vScrollBar_GageH, "vScrollBar_GageH");
            this.vScrollBar_GageH.LargeChange = 1;
            this.vScrollBar_GageH.Maximum = 0;
            this.vScrollBar_GageH.Name = "vScrollBar_GageH";
            this.vScrollBar_GageH.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar_GageH_Scroll);
            // 
            // groupBox_Start_Stop
            // 
            resources.ApplyResources(this.groupBox_Start_Stop, "groupBox_Start_Stop");
            this.groupBox_Start_Stop.Controls.Add(this.button_Start_Stop);
            this.groupBox_Start_Stop.Name = "groupBox_Start_Stop";
            this.groupBox_Start_Stop.TabStop = false;
            // 
            // button_Start_Stop
            // 
            resources.ApplyResources(this.button_Start_Stop, "button_Start_Stop");
            this.button_Start_Stop.Name = "button_Start_Stop";
            this.button_Start_Stop.UseVisualStyleBackColor = true;
            this.button_Start_Stop.Click += new System.EventHandler(this.button_Start_Stop_Click);
            // 
            // groupBox_Cur
            // 
            resources.ApplyResources(this.groupBox_Cur, "groupBox_Cur");
            this.groupBox_Cur.Controls.Add(this.panel1);
            this.groupBox_Cur.Controls.Add(this.radioButton_Disp_Nothing);
            this.groupBox_Cur.Controls.Add(this.radioButton_Disp_Vertical);
            this.groupBox_Cur.Controls.Add(this.radioButton_Disp_Horizontal);
            this.groupBox_Cur.Name = "groupBox_Cur";
            this.groupBox_Cur.TabStop = false;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.radioButton_CurAB);
            this.panel1.Controls.Add(this.radioButton_CurA);
            this.panel1.Controls.Add(this.radioButton_CurB);
            this.panel1.Controls.Add(this.textBox_Time_A);
            this.panel1.Controls.Add(this.textBox_Time_AB);
            this.panel1.Controls.Add(this.textBox_Time_B);
            this.panel1.Name = "panel1";
            // 
            // radioButton_CurAB
            // 
            resources.ApplyResources(this.radioButton_CurAB, "radioButton_CurAB");
            this.radioButton_CurAB.Name = "radioButton_CurAB";
            this.radioButton_CurAB.UseVisualStyleBackColor = true;
            this.radioButton_CurAB.CheckedChanged += new System.EventHandler(this.radioButton_CurAB_CheckedChanged);
            // 
            // radioButton_CurA
            // 
            resources.ApplyResources(this.radioButton_CurA, "radioButton_CurA");
            this.radioButton_CurA.Name = "radioButton_CurA";
            this.radioButton_CurA.UseVisualStyleBackColor = true;
            this.radioButton_CurA.CheckedChanged += new System.EventHandler(this.radioButton_CurA_CheckedChanged);
            // 
            // radioButton_CurB
            // 
            resources.ApplyResources(this.radioButton_CurB, "radioButton_CurB");
            this.radioButton_CurB.Name = "radioButton_CurB";
            this.radioButton_CurB.UseVisualStyleBackColor = true;
            this.radioButton_CurB.CheckedChanged += new System.EventHandler(this.radioButton_CurB_CheckedChanged);
            // 
            // textBox_Time_A
            // 
            resources.ApplyResources(this.textBox_Time_A, "textBox_Time_A");
            this.textBox_Time_A.Name = "textBox_Time_A";
            this.textBox_Time_A.ReadOnly = true;
            this.textBox_Time_A.TabStop = false;
            // 
            // textBox_Time_AB
            // 
            resources.ApplyResources(this.textBox_Time_AB, "textBox_Time_AB");
            this.textBox_Time_AB.Name = "textBox_Time_AB";
            this.textBox_Time_AB.ReadOnly = true;
            this.textBox_Time_AB.TabStop = false;
            // 
            // textBox_Time_B
            // 
            resources.ApplyResources(this.textBox_Time_B, "textBox_Time_B");
            this.textBox_Time_B.Name = "textBox_Time_B";
            this.textBox_Time_B.ReadOnly = true;
            this.textBox_Time_B.TabStop = false;
            // 
            // radioButton_Disp_Nothing
            // 
            resources.ApplyResources(this.radioButton_Disp_Nothing, "radioButton_Disp_Nothing");
            this.radioButton_Disp_Nothing.Name = "radioButton_Disp_Nothing";
            this.radioButton_Disp_Nothing.TabStop = true;
            this.radioButton_Disp_Nothing.UseVisualStyleBackColor = true;
            this.radioButton_Disp_Nothing.CheckedChanged += new System.EventHandler(this.radioButton_Disp_Nothing_CheckedChanged);
            // 
            // radioButton_Disp_Vertical
            // 
            resources.ApplyResources(this.radioButton_Disp_Vertical, "radioButton_Disp_Vertical");
            this.radioButton_Disp_Vertical.Name = "radioButton_Disp_Vertical";
            this.radioButton_Disp_Vertical.UseVisualStyleBackColor = true;
            this.radioButton_Disp_Vertical.CheckedChanged += new System.EventHandler(this.radioButton_Disp_Vertical_CheckedChanged);
            // 
            // radioButton_Disp_Horizontal
            // 
            resources.ApplyResources(this.radioButton_Disp_Horizontal, "radioButton_Disp_Horizontal");
            this.radioButton_Disp_Horizontal.Name = "radioButton_Disp_Horizontal";
            this.radioButton_Disp_Horizontal.TabStop = true;
            this.radioButton_Disp_Horizontal.UseVisualStyleBackColor = true;
            this.radioButton_Disp_Horizontal.CheckedChanged += new System.EventHandler(this.radioButton_Disp_Horizontal_CheckedChanged);
            // 
            // textBox_GagePos
            // 
            resources.ApplyResources(this.textBox_GagePos, "textBox_GagePos");
            this.textBox_GagePos.BackColor = System.Drawing.SystemColors.Control;
            this.textBox_GagePos.Name = "textBox_GagePos";
            this.textBox_GagePos.ReadOnly = true;
            this.textBox_GagePos.TabStop = false;
            // 
            // axGrpVGLdr1
            // 
            resources.ApplyResources(this.axGrpVGLdr1, "axGrpVGLdr1");
            this.axGrpVGLdr1.Name = "axGrpVGLdr1";
            this.axGrpVGLdr1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axGrpVGLdr1.OcxState")));
            this.axGrpVGLdr1.MouseDownEvent += new AxGRPVGLDRLib._DGrpVGLdrEvents_MouseDownEventHandler(this.axGrpVGLdr1_MouseDownEvent);
            this.axGrpVGLdr1.MouseUpEvent += new AxGRPVGLDRLib._DGrpVGLdrEvents_MouseUpEventHandler(this.axGrpVGLdr1_MouseUpEvent);
            this.axGrpVGLdr1.MouseMoveEvent += new AxGRPVGLDRLib._DGrpVGLdrEvents_MouseMoveEventHandler(this.axGrpVGLdr1_MouseMoveEvent);
            this.axGrpVGLdr1.Resize += new System.EventHandler(this.axGrpVGLdr1_Resize);
            // 
            // label_TraceTime
            // 
            resources.ApplyResources(this.label_TraceTime, "label_TraceTime");
            this.label_TraceTime.Name = "label_TraceTime";
            // 
            // button_Copy
            // 
            resources.ApplyResources(this.button_Copy, "button_Copy");
            this.button_Copy.Name = "button_Copy";
            this.button_Copy.UseVisualStyleBackColor = true;
            this.button_Copy.Click += new System.EventHandler(this.button_Copy_Click);
            // 
            // button_Save
            // 
            resources.ApplyResources(this.button_Save, "button_Save");
            this.button_Save.Name = "button_Save";
            this.button_Save.UseVisualStyleBackColor = true;
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // textBox_traceStatus
            // 
            resources.ApplyResources(this.textBox_traceStatus, "textBox_traceStatus");
            this.textBox_traceStatus.BackColor = System.Drawing.SystemColors.Control;
            this.textBox_traceStatus.Name = "textBox_traceStatus";
            this.textBox_traceStatus.ReadOnly = true;
            this.textBox_traceStatus.TabStop = false;
            // 
            // vScrollBar_GrphMove
            // 
            resources.ApplyResources(this.vScrollBar_GrphMove, "vScrollBar_GrphMove");
            this.vScrollBar_GrphMove.LargeChange = 1;
            this.vScrollBar_GrphMove.Maximum = 0;
            this.vScrollBar_GrphMove.Name = "vScrollBar_GrphMove";
            this.vScrollBar_GrphMove.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar_GrphMove_Scroll);
            // 
            // textBox_Title
            // 
            resources.ApplyResources(this.textBox_Title, "textBox_Title");
            this.textBox_Title.BackColor = System.Drawing.Color.Yellow;
            this.textBox_Title.Name = "textBox_Title";
            this.textBox_Title.ReadOnly = true;
            this.textBox_Title.TabStop = false;
            // 
            // hScrollBar_GageG
            // 
            resources.ApplyResources(this.hScrollBar_GageG, "hScrollBar_GageG");
            this.hScrollBar_GageG.LargeChange = 1;
            this.hScrollBar_GageG.Maximum = 0;
            this.hScrollBar_GageG.Name = "hScrollBar_GageG";
            this.hScrollBar_GageG.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_GageG_Scroll);
            // 
            // axGrpVGLdr2
            // 
            resources.ApplyResources(this.axGrpVGLdr2, "axGrpVGLdr2");
            this.axGrpVGLdr2.Name = "axGrpVGLdr2";
            this.axGrpVGLdr2.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axGrpVGLdr2.OcxState")));
            // 
            // timer_RTM
            // 
            this.timer_RTM.Tick += new System.EventHandler(this.timer_RTM_Tick);
            // 
            // timer_AutoTrace
            // 
            this.timer_AutoTrace.Tick += new System.EventHandler(this.timer_AutoTrace_Tick);
            // 
            // RealTimeTraceForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.KeyPreview = true;
            this.Name = "RealTimeTraceForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RealTimeTraceForm_FormClosing);
            this.Resize += new System.EventHandler(this.RealTimeTraceForm_Resize);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tabControl_Setting.ResumeLayout(false);
            this.tabPage_Mon.ResumeLayout(false);
            this.groupBox_CursorValue.ResumeLayout(false);
            this.groupBox_CursorValue.PerformLayout();
            this.panel_MonTabBack.ResumeLayout(false);
            this.panel_MonTab.ResumeLayout(false);
            this.tabPage_Graph.ResumeLayout(false);
            this.tabPage_Graph.PerformLayout();
            this.groupBox_SelectCH.ResumeLayout(false);
            this.panel_GraphTabBack.ResumeLayout(false);
            this.panel_GraphTab.ResumeLayout(false);
            this.panel_GraphTab.PerformLayout();
            this.groupBox_GridSubAxis.ResumeLayout(false);
            this.groupBox_GridSubAxis.PerformLayout();
            this.groupBox_Graph.ResumeLayout(false);
            this.groupBox_Graph.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_XPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_scale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_zoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_YPos)).EndInit();
            this.tabPage_Bank.ResumeLayout(false);
            this.tabPage_Bank.PerformLayout();
            this.tabPage_FileInfo.ResumeLayout(false);
            this.tabPage_FileInfo.PerformLayout();
            this.groupBox_Start_Stop.ResumeLayout(false);
            this.groupBox_Cur.ResumeLayout(false);
            this.groupBox_Cur.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axGrpVGLdr1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axGrpVGLdr2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
