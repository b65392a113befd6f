using System.Windows.Forms;

namespace BendShape
{
    partial class FrmMain
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.TimerClientStart = new System.Windows.Forms.Timer(this.components);
            this.TimerSelection = new System.Windows.Forms.Timer(this.components);
            this.MenuStrip1 = new System.Windows.Forms.MenuStrip();
            this.miExportFigData = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_NewProject = new System.Windows.Forms.ToolStripMenuItem();
            this.miLoadProject = new System.Windows.Forms.ToolStripMenuItem();
            this.miSaveProject = new System.Windows.Forms.ToolStripMenuItem();
            this.miSaveProjectAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.miImportFig = new System.Windows.Forms.ToolStripMenuItem();
            this.miExportFig = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.miFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_RestartGraphicTool = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_GenerateGCode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.changeGraphic1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setGraphicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.configToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.documentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TimerServerPolling = new System.Windows.Forms.Timer(this.components);
            this.PnlForm = new System.Windows.Forms.Panel();
            this.PanelUnity = new System.Windows.Forms.Panel();
            this.UniSplit = new System.Windows.Forms.Splitter();
            this.PnlMain = new System.Windows.Forms.Panel();
            this.BtnSaveAs = new System.Windows.Forms.Button();
            this.BtnGraphicToggle = new System.Windows.Forms.Button();
            this.CbxGenGCode = new System.Windows.Forms.CheckBox();
            this.CbxDirty = new System.Windows.Forms.CheckBox();
            this.BtnPMInput = new System.Windows.Forms.Button();
            this.BtnSendGCode2 = new System.Windows.Forms.Button();
            this.BtnSavePrj = new System.Windows.Forms.Button();
            this.BtnLoadPRJ = new System.Windows.Forms.Button();
            this.LblHowToGraphic = new System.Windows.Forms.Label();
            this.LblHowToGrid = new System.Windows.Forms.Label();
            this.TabMain = new System.Windows.Forms.TabControl();
            this.TPFixture = new System.Windows.Forms.TabPage();
            this.BtnFixtureDefault = new System.Windows.Forms.Button();
            this.BtnScale = new System.Windows.Forms.Button();
            this.GVFixtureParams = new System.Windows.Forms.DataGridView();
            this.TPFigure = new System.Windows.Forms.TabPage();
            this.CbxLDisp = new System.Windows.Forms.CheckBox();
            this.CbxRDisp = new System.Windows.Forms.CheckBox();
            this.BtnIdxMemo = new System.Windows.Forms.Button();
            this.TxtGVFigureHint2 = new System.Windows.Forms.TextBox();
            this.BtnExportFig = new System.Windows.Forms.Button();
            this.BtnImportFig = new System.Windows.Forms.Button();
            this.LblSelComLength = new System.Windows.Forms.Label();
            this.LblSelCADLength = new System.Windows.Forms.Label();
            this.LblFixTotalLength = new System.Windows.Forms.Label();
            this.LblCadTotalLength = new System.Windows.Forms.Label();
            this.BtnEditSelected = new System.Windows.Forms.Button();
            this.BtnComputeData = new System.Windows.Forms.Button();
            this.TxtGVFigureHint = new System.Windows.Forms.TextBox();
            this.BtnFigureClear = new System.Windows.Forms.Button();
            this.GVFigure = new System.Windows.Forms.DataGridView();
            this.TPMaterial = new System.Windows.Forms.TabPage();
            this.BtnImportMaterialFromCSV = new System.Windows.Forms.Button();
            this.TabMaterial = new System.Windows.Forms.TabControl();
            this.TPDesc = new System.Windows.Forms.TabPage();
            this.GVMaterial = new System.Windows.Forms.DataGridView();
            this.TPTableP = new System.Windows.Forms.TabPage();
            this.GVMatTblP = new System.Windows.Forms.DataGridView();
            this.TPTableM = new System.Windows.Forms.TabPage();
            this.GVMatTblM = new System.Windows.Forms.DataGridView();
            this.BtnSaveMaterial = new System.Windows.Forms.Button();
            this.BtnLoadMaterial = new System.Windows.Forms.Button();
            this.TPMachine = new System.Windows.Forms.TabPage();
            this.BtnNCExpSetting = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.BtnDefaultScriptSetting = new System.Windows.Forms.Button();
            this.BtnPushPull = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.TxtMachineTransScript = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.TxtMachineTransMethod = new System.Windows.Forms.MaskedTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.TxtMachineGCodeStyle = new System.Windows.Forms.MaskedTextBox();
            this.TxtMachineFeedAMove = new System.Windows.Forms.MaskedTextBox();
            this.TxtMachineFeedSpeedBase = new System.Windows.Forms.MaskedTextBox();
            this.TxtMachineLoopCount = new System.Windows.Forms.MaskedTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.TxtMachineGCodeMemo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.TxtMachineSendFileName = new System.Windows.Forms.TextBox();
            this.BtnExportMachine = new System.Windows.Forms.Button();
            this.BtnImportMachine = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.TxtMachineMinus = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.TxtMachinePlus = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.TxtMachineFileName = new System.Windows.Forms.TextBox();
            this.TxtMachineFTPPass = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.TxtMachineFTPUser = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.TxtMachineName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.TxtMachineIP = new System.Windows.Forms.TextBox();
            this.TxtMachineEndCode = new System.Windows.Forms.TextBox();
            this.TxtMachineStartCode = new System.Windows.Forms.TextBox();
            this.TPGCode = new System.Windows.Forms.TabPage();
            this.CbxGCodeHoseiComment = new System.Windows.Forms.CheckBox();
            this.BtnGCodeSearch_U = new System.Windows.Forms.Button();
            this.TxtFindWord = new System.Windows.Forms.TextBox();
            this.BtnGCodeSearch_D = new System.Windows.Forms.Button();
            this.CbxGCodeUserEdit = new System.Windows.Forms.CheckBox();
            this.BtnSendGCode = new System.Windows.Forms.Button();
            this.BtnGCodeOutput = new System.Windows.Forms.Button();
            this.CbxOpenOutputFile = new System.Windows.Forms.CheckBox();
            this.BtnGenerateGCode = new System.Windows.Forms.Button();
            this.TxtGCode = new System.Windows.Forms.TextBox();
            this.TPDebug = new System.Windows.Forms.TabPage();
            this.CbxDebug = new System.Windows.Forms.CheckBox();
            this.LblUnityHWND = new System.Windows.Forms.Label();
            this.TxtLog = new System.Windows.Forms.TextBox();
            this.SelectExecDialog = new System.Windows.Forms.OpenFileDialog();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.MenuStrip1.SuspendLayout();
            this.PnlForm.SuspendLayout();
            this.PnlMain.SuspendLayout();
            this.TabMain.SuspendLayout();
            this.TPFixture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GVFixtureParams)).BeginInit();
            this.TPFigure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GVFigure)).BeginInit();
            this.TPMaterial.SuspendLayout();
            this.TabMaterial.SuspendLayout();
            this.TPDesc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GVMaterial)).BeginInit();
            this.TPTableP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GVMatTblP)).BeginInit();
            this.TPTableM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GVMatTblM)).BeginInit();
            this.TPMachine.SuspendLayout();
            this.TPGCode.SuspendLayout();
            this.TPDebug.SuspendLayout();
            this.SuspendLayout();
            // 
            // TimerClientStart
            // 
            this.TimerClientStart.Interval = 1500;
            this.TimerClientStart.Tick += new System.EventHandler(this.TimerClientStart_Tick);
            // 
            // TimerSelection
            // 
            this.TimerSelection.Tick += new System.EventHandler(this.TimerSelection_Tick);
            // 
            // MenuStrip1
            // 
            this.MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miExportFigData,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.MenuStrip1.Location = new System.Drawing.Point(0, 0);
            this.MenuStrip1.Name = "MenuStrip1";
            this.MenuStrip1.Padding = new System.Windows.Forms.Padding(6, 3, 0, 3);
            this.MenuStrip1.Size = new System.Drawing.Size(1533, 25);
            this.MenuStrip1.TabIndex = 6;
            this.MenuStrip1.Text = "menuStrip1";
            // 
            // miExportFigData
            // 
            this.miExportFigData.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_NewProject,
            this.miLoadProject,
            this.miSaveProject,
            this.miSaveProjectAs,
            this.toolStripMenuItem3,
            this.miImportFig,
            this.miExportFig,
            this.toolStripMenuItem4,
            this.miFileExit});
            this.miExportFigData.Name = "miExportFigData";
            this.miExportFigData.Size = new System.Drawing.Size(51, 19);
            this.miExportFigData.Text = "File(&F)";
            // 
            // MenuItem_NewProject
            // 
            this.MenuItem_NewProject.Name = "MenuItem_NewProject";
            this.MenuItem_NewProject.Size = new System.Drawing.Size(152, 22);
            this.MenuItem_NewProject.Text = "New Project";
            this.MenuItem_NewProject.Click += new System.EventHandler(this.GUI_NewProject);
            // 
            // miLoadProject
            // 
            this.miLoadProject.Name = "miLoadProject";
            this.miLoadProject.Size = new System.Drawing.Size(152, 22);
            this.miLoadProject.Text = "Load Project";
            this.miLoadProject.Click += new System.EventHandler(this.GUI_LoadProject);
            // 
            // miSaveProject
            // 
            this.miSaveProject.Name = "miSaveProject";
            this.miSaveProject.Size = new System.Drawing.Size(152, 22);
            this.miSaveProject.Text = "Save Project";
            this.miSaveProject.Click += new System.EventHandler(this.GUI_SaveProject);
            // 
            // miSaveProjectAs
            // 
            this.miSaveProjectAs.Name = "miSaveProjectAs";
            this.miSaveProjectAs.Size = new System.Drawing.Size(152, 22);
            this.miSaveProjectAs.Text = "Save As...";
            this.miSaveProjectAs.Click += new System.EventHandler(this.GUI_SaveProjectAs);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(149, 6);
            // 
            // miImportFig
            // 
            this.miImportFig.Name = "miImportFig";
            this.miImportFig.Size = new System.Drawing.Size(152, 22);
            this.miImportFig.Text = "Import FigData";
            this.miImportFig.Click += new System.EventHandler(this.GUI_ImportFig);
            // 
            // miExportFig
            // 
            this.miExportFig.Name = "miExportFig";
            this.miExportFig.Size = new System.Drawing.Size(152, 22);
            this.miExportFig.Text = "Export FigData";
            this.miExportFig.Click += new System.EventHandler(this.GUI_ExportFig);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(149, 6);
            // 
            // miFileExit
            // 
            this.miFileExit.Name = "miFileExit";
            this.miFileExit.Size = new System.Drawing.Size(152, 22);
            this.miFileExit.Text = "Exit";
            this.miFileExit.Click += new System.EventHandler(this.MenuItem_FileExit_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_RestartGraphicTool,
            this.MenuItem_GenerateGCode,
            this.toolStripMenuItem2,
            this.changeGraphic1ToolStripMenuItem,
            this.setGraphicToolStripMenuItem,
            this.toolStripMenuItem1,
            this.configToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(46, 19);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // MenuItem_RestartGraphicTool
            // 
            this.MenuItem_RestartGraphicTool.Name = "MenuItem_RestartGraphicTool";
            this.MenuItem_RestartGraphicTool.Size = new System.Drawing.Size(202, 22);
            this.MenuItem_RestartGraphicTool.Text = "Restart Graphic";
            this.MenuItem_RestartGraphicTool.Click += new System.EventHandler(this.MenuItem_RestartGraphicTool_Click);
            // 
            // MenuItem_GenerateGCode
            // 
            this.MenuItem_GenerateGCode.Name = "MenuItem_GenerateGCode";
            this.MenuItem_GenerateGCode.Size = new System.Drawing.Size(202, 22);
            this.MenuItem_GenerateGCode.Text = "Generate Machine-Code";
            this.MenuItem_GenerateGCode.Visible = false;
            this.MenuItem_GenerateGCode.Click += new System.EventHandler(this.GUI_GenerateGCode);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(199, 6);
            this.toolStripMenuItem2.Visible = false;
            // 
            // changeGraphic1ToolStripMenuItem
            // 
            this.changeGraphic1ToolStripMenuItem.Name = "changeGraphic1ToolStripMenuItem";
            this.changeGraphic1ToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.changeGraphic1ToolStripMenuItem.Text = "Change Graphic";
            this.changeGraphic1ToolStripMenuItem.Visible = false;
            this.changeGraphic1ToolStripMenuItem.Click += new System.EventHandler(this.MenuItem_ChangeGraphic_Click);
            // 
            // setGraphicToolStripMenuItem
            // 
            this.setGraphicToolStripMenuItem.Name = "setGraphicToolStripMenuItem";
            this.setGraphicToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.setGraphicToolStripMenuItem.Text = "Set Graphic";
            this.setGraphicToolStripMenuItem.Visible = false;
            this.setGraphicToolStripMenuItem.Click += new System.EventHandler(this.MenuItem_SetGraphic_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(199, 6);
            // 
            // configToolStripMenuItem
            // 
            this.configToolStripMenuItem.Name = "configToolStripMenuItem";
            this.configToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.configToolStripMenuItem.Text = "Config";
            this.configToolStripMenuItem.Click += new System.EventHandler(this.MenuItem_Config_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.documentToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 19);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // documentToolStripMenuItem
            // 
            this.documentToolStripMenuItem.Name = "documentToolStripMenuItem";
            this.documentToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.documentToolStripMenuItem.Text = "Document";
            this.documentToolStripMenuItem.Click += new System.EventHandler(this.MenuItem_Document_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.MenuItem_About_Click);
            // 
            // TimerServerPolling
            // 
            this.TimerServerPolling.Enabled = true;
            this.TimerServerPolling.Interval = 250;
            this.TimerServerPolling.Tick += new System.EventHandler(this.TimerServerPolling_Tick);
            // 
            // PnlForm
            // 
            this.PnlForm.Controls.Add(this.PanelUnity);
            this.PnlForm.Controls.Add(this.UniSplit);
            this.PnlForm.Controls.Add(this.PnlMain);
            this.PnlForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PnlForm.Location = new System.Drawing.Point(0, 25);
            this.PnlForm.Margin = new System.Windows.Forms.Padding(4);
            this.PnlForm.Name = "PnlForm";
            this.PnlForm.Size = new System.Drawing.Size(1533, 923);
            this.PnlForm.TabIndex = 7;
            // 
            // PanelUnity
            // 
            this.PanelUnity.BackColor = System.Drawing.SystemColors.ControlDark;
            this.PanelUnity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelUnity.Location = new System.Drawing.Point(0, 0);
            this.PanelUnity.Name = "PanelUnity";
            this.PanelUnity.Size = new System.Drawing.Size(780, 923);
            this.PanelUnity.TabIndex = 8;
            this.PanelUnity.Resize += new System.EventHandler(this.PanelUnity_Resize);
            // 
            // UniSplit
            // 
            this.UniSplit.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.UniSplit.Dock = System.Windows.Forms.DockStyle.Right;
            this.UniSplit.Location = new System.Drawing.Point(780, 0);
            this.UniSplit.Margin = new System.Windows.Forms.Padding(4);
            this.UniSplit.Name = "UniSplit";
            this.UniSplit.Size = new System.Drawing.Size(9, 923);
            this.UniSplit.TabIndex = 6;
            this.UniSplit.TabStop = false;
            // 
            // PnlMain
            // 
            this.PnlMain.Controls.Add(this.BtnSaveAs);
            this.PnlMain.Controls.Add(this.BtnGraphicToggle);
            this.PnlMain.Controls.Add(this.CbxGenGCode);
            this.PnlMain.Controls.Add(this.CbxDirty);
            this.PnlMain.Controls.Add(this.BtnPMInput);
            this.PnlMain.Controls.Add(this.BtnSendGCode2);
            this.PnlMain.Controls.Add(this.BtnSavePrj);
            this.PnlMain.Controls.Add(this.BtnLoadPRJ);
            this.PnlMain.Controls.Add(this.LblHowToGraphic);
            this.PnlMain.Controls.Add(this.LblHowToGrid);
            this.PnlMain.Controls.Add(this.TabMain);
            this.PnlMain.Dock = System.Windows.Forms.DockStyle.Right;
            this.PnlMain.Location = new System.Drawing.Point(789, 0);
            this.PnlMain.Margin = new System.Windows.Forms.Padding(4);
            this.PnlMain.Name = "PnlMain";
            this.PnlMain.Size = new System.Drawing.Size(744, 923);
            this.PnlMain.TabIndex = 3;
            // 
            // BtnSaveAs
            // 
            this.BtnSaveAs.Location = new System.Drawing.Point(362, 6);
            this.BtnSaveAs.Name = "BtnSaveAs";
            this.BtnSaveAs.Size = new System.Drawing.Size(60, 58);
            this.BtnSaveAs.TabIndex = 2;
            this.BtnSaveAs.Text = "Save As";
            this.ToolTip.SetToolTip(this.BtnSaveAs, "プロジェクトに名前をつけて保存します");
            this.BtnSaveAs.UseVisualStyleBackColor = true;
            this.BtnSaveAs.Click += new System.EventHandler(this.GUI_SaveProjectAs);
            // 
            // BtnGraphicToggle
            // 
            this.BtnGraphicToggle.Location = new System.Drawing.Point(521, 6);
            this.BtnGraphicToggle.Name = "BtnGraphicToggle";
            this.BtnGraphicToggle.Size = new System.Drawing.Size(60, 60);
            this.BtnGraphicToggle.TabIndex = 4;
            this.BtnGraphicToggle.Text = "図面 切替";
            this.BtnGraphicToggle.UseVisualStyleBackColor = true;
            this.BtnGraphicToggle.Click += new System.EventHandler(this.BtnGraphicToggle_Click);
            // 
            // CbxGenGCode
            // 
            this.CbxGenGCode.AutoSize = true;
            this.CbxGenGCode.Location = new System.Drawing.Point(599, 65);
            this.CbxGenGCode.Margin = new System.Windows.Forms.Padding(4);
            this.CbxGenGCode.Name = "CbxGenGCode";
            this.CbxGenGCode.Size = new System.Drawing.Size(133, 20);
            this.CbxGenGCode.TabIndex = 7;
            this.CbxGenGCode.Text = "GCode 変更あり";
            this.CbxGenGCode.UseVisualStyleBackColor = true;
            // 
            // CbxDirty
            // 
            this.CbxDirty.AutoSize = true;
            this.CbxDirty.Location = new System.Drawing.Point(296, 65);
            this.CbxDirty.Margin = new System.Windows.Forms.Padding(4);
            this.CbxDirty.Name = "CbxDirty";
            this.CbxDirty.Size = new System.Drawing.Size(116, 20);
            this.CbxDirty.TabIndex = 6;
            this.CbxDirty.Text = "PRJ 変更あり";
            this.CbxDirty.UseVisualStyleBackColor = true;
            // 
            // BtnPMInput
            // 
            this.BtnPMInput.Location = new System.Drawing.Point(455, 5);
            this.BtnPMInput.Name = "BtnPMInput";
            this.BtnPMInput.Size = new System.Drawing.Size(60, 60);
            this.BtnPMInput.TabIndex = 3;
            this.BtnPMInput.Text = "+-/RL Input";
            this.ToolTip.SetToolTip(this.BtnPMInput, "+/-/R/L入力");
            this.BtnPMInput.UseVisualStyleBackColor = true;
            this.BtnPMInput.Click += new System.EventHandler(this.BtnPMInput_Click);
            // 
            // BtnSendGCode2
            // 
            this.BtnSendGCode2.Location = new System.Drawing.Point(598, 6);
            this.BtnSendGCode2.Name = "BtnSendGCode2";
            this.BtnSendGCode2.Size = new System.Drawing.Size(81, 60);
            this.BtnSendGCode2.TabIndex = 5;
            this.BtnSendGCode2.Text = "GCode 送信準備";
            this.BtnSendGCode2.UseVisualStyleBackColor = true;
            this.BtnSendGCode2.Click += new System.EventHandler(this.GUI_SendGCode);
            // 
            // BtnSavePrj
            // 
            this.BtnSavePrj.Location = new System.Drawing.Point(296, 6);
            this.BtnSavePrj.Name = "BtnSavePrj";
            this.BtnSavePrj.Size = new System.Drawing.Size(60, 60);
            this.BtnSavePrj.TabIndex = 1;
            this.BtnSavePrj.Text = "Save PRJ";
            this.ToolTip.SetToolTip(this.BtnSavePrj, "プロジェクトを保存します");
            this.BtnSavePrj.UseVisualStyleBackColor = true;
            this.BtnSavePrj.Click += new System.EventHandler(this.GUI_SaveProject);
            // 
            // BtnLoadPRJ
            // 
            this.BtnLoadPRJ.Location = new System.Drawing.Point(230, 6);
            this.BtnLoadPRJ.Name = "BtnLoadPRJ";
            this.BtnLoadPRJ.Size = new System.Drawing.Size(60, 60);
            this.BtnLoadPRJ.TabIndex = 0;
            this.BtnLoadPRJ.Text = "Load PRJ";
            this.ToolTip.SetToolTip(this.BtnLoadPRJ, "プロジェクトを読み込みます");
            this.BtnLoadPRJ.UseVisualStyleBackColor = true;
            this.BtnLoadPRJ.Click += new System.EventHandler(this.GUI_LoadProject);
            // 
            // LblHowToGraphic
            // 
            this.LblHowToGraphic.AutoSize = true;
            this.LblHowToGraphic.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LblHowToGraphic.Location = new System.Drawing.Point(8, 11);
            this.LblHowToGraphic.Name = "LblHowToGraphic";
            this.LblHowToGraphic.Size = new System.Drawing.Size(205, 15);
            this.LblHowToGraphic.TabIndex = 2;
            this.LblHowToGraphic.Text = "<< グラフィック画面の操作方法";
            this.LblHowToGraphic.Click += new System.EventHandler(this.LblHowToGraphic_Click);
            // 
            // LblHowToGrid
            // 
            this.LblHowToGrid.AutoSize = true;
            this.LblHowToGrid.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LblHowToGrid.Location = new System.Drawing.Point(14, 41);
            this.LblHowToGrid.Name = "LblHowToGrid";
            this.LblHowToGrid.Size = new System.Drawing.Size(220, 15);
            this.LblHowToGrid.TabIndex = 1;
            this.LblHowToGrid.Text = "▽　表部分の入力方法（共通）　";
            this.LblHowToGrid.Click += new System.EventHandler(this.LblHowToGrid_Click);
            // 
            // TabMain
            // 
            this.TabMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TabMain.Controls.Add(this.TPFixture);
            this.TabMain.Controls.Add(this.TPFigure);
            this.TabMain.Controls.Add(this.TPMaterial);
            this.TabMain.Controls.Add(this.TPMachine);
            this.TabMain.Controls.Add(this.TPGCode);
            this.TabMain.Controls.Add(this.TPDebug);
            this.TabMain.Location = new System.Drawing.Point(9, 91);
            this.TabMain.Margin = new System.Windows.Forms.Padding(4);
            this.TabMain.Name = "TabMain";
            this.TabMain.SelectedIndex = 0;
            this.TabMain.Size = new System.Drawing.Size(735, 832);
            this.TabMain.TabIndex = 0;
            this.TabMain.SelectedIndexChanged += new System.EventHandler(this.TabMain_SelectedIndexChanged);
            // 
            // TPFixture
            // 
            this.TPFixture.Controls.Add(this.BtnFixtureDefault);
            this.TPFixture.Controls.Add(this.BtnScale);
            this.TPFixture.Controls.Add(this.GVFixtureParams);
            this.TPFixture.Location = new System.Drawing.Point(4, 26);
            this.TPFixture.Margin = new System.Windows.Forms.Padding(4);
            this.TPFixture.Name = "TPFixture";
            this.TPFixture.Padding = new System.Windows.Forms.Padding(4);
            this.TPFixture.Size = new System.Drawing.Size(727, 802);
            this.TPFixture.TabIndex = 0;
            this.TPFixture.Text = "全体修正";
            this.TPFixture.UseVisualStyleBackColor = true;
            // 
            // BtnFixtureDefault
            // 
            this.BtnFixtureDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnFixtureDefault.Location = new System.Drawing.Point(9, 648);
            this.BtnFixtureDefault.Margin = new System.Windows.Forms.Padding(4);
            this.BtnFixtureDefault.Name = "BtnFixtureDefault";
            this.BtnFixtureDefault.Size = new System.Drawing.Size(225, 97);
            this.BtnFixtureDefault.TabIndex = 2;
            this.BtnFixtureDefault.Text = "標準値にする　= C";
            this.BtnFixtureDefault.UseVisualStyleBackColor = true;
            this.BtnFixtureDefault.Click += new System.EventHandler(this.BtnFixtureDefault_Click);
            // 
            // BtnScale
            // 
            this.BtnScale.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnScale.Location = new System.Drawing.Point(550, 648);
            this.BtnScale.Margin = new System.Windows.Forms.Padding(4);
            this.BtnScale.Name = "BtnScale";
            this.BtnScale.Size = new System.Drawing.Size(160, 97);
            this.BtnScale.TabIndex = 1;
            this.BtnScale.Text = "拡大・縮小";
            this.BtnScale.UseVisualStyleBackColor = true;
            this.BtnScale.Visible = false;
            this.BtnScale.Click += new System.EventHandler(this.BtnScale_Click);
            // 
            // GVFixtureParams
            // 
            this.GVFixtureParams.AllowUserToAddRows = false;
            this.GVFixtureParams.AllowUserToDeleteRows = false;
            this.GVFixtureParams.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GVFixtureParams.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GVFixtureParams.Location = new System.Drawing.Point(0, 0);
            this.GVFixtureParams.Margin = new System.Windows.Forms.Padding(4);
            this.GVFixtureParams.Name = "GVFixtureParams";
            this.GVFixtureParams.RowHeadersWidth = 51;
            this.GVFixtureParams.RowTemplate.Height = 21;
            this.GVFixtureParams.Size = new System.Drawing.Size(710, 632);
            this.GVFixtureParams.TabIndex = 0;
            this.GVFixtureParams.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.GVFixtureParams_CellEndEdit);
            this.GVFixtureParams.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grid_ProjectDataChanged);
            // 
            // TPFigure
            // 
            this.TPFigure.Controls.Add(this.CbxLDisp);
            this.TPFigure.Controls.Add(this.CbxRDisp);
            this.TPFigure.Controls.Add(this.BtnIdxMemo);
            this.TPFigure.Controls.Add(this.TxtGVFigureHint2);
            this.TPFigure.Controls.Add(this.BtnExportFig);
            this.TPFigure.Controls.Add(this.BtnImportFig);
            this.TPFigure.Controls.Add(this.LblSelComLength);
            this.TPFigure.Controls.Add(this.LblSelCADLength);
            this.TPFigure.Controls.Add(this.LblFixTotalLength);
            this.TPFigure.Controls.Add(this.LblCadTotalLength);
            this.TPFigure.Controls.Add(this.BtnEditSelected);
            this.TPFigure.Controls.Add(this.BtnComputeData);
            this.TPFigure.Controls.Add(this.TxtGVFigureHint);
            this.TPFigure.Controls.Add(this.BtnFigureClear);
            this.TPFigure.Controls.Add(this.GVFigure);
            this.TPFigure.Location = new System.Drawing.Point(4, 26);
            this.TPFigure.Margin = new System.Windows.Forms.Padding(4);
            this.TPFigure.Name = "TPFigure";
            this.TPFigure.Padding = new System.Windows.Forms.Padding(3);
            this.TPFigure.Size = new System.Drawing.Size(727, 802);
            this.TPFigure.TabIndex = 1;
            this.TPFigure.Text = "形状修正";
            this.TPFigure.UseVisualStyleBackColor = true;
            // 
            // CbxLDisp
            // 
            this.CbxLDisp.AutoSize = true;
            this.CbxLDisp.Checked = true;
            this.CbxLDisp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CbxLDisp.Location = new System.Drawing.Point(310, 38);
            this.CbxLDisp.Name = "CbxLDisp";
            this.CbxLDisp.Size = new System.Drawing.Size(126, 20);
            this.CbxLDisp.TabIndex = 18;
            this.CbxLDisp.Text = "L(加工長)表示";
            this.CbxLDisp.UseVisualStyleBackColor = true;
            this.CbxLDisp.CheckedChanged += new System.EventHandler(this.DispChanged);
            // 
            // CbxRDisp
            // 
            this.CbxRDisp.AutoSize = true;
            this.CbxRDisp.Checked = true;
            this.CbxRDisp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CbxRDisp.Location = new System.Drawing.Point(310, 12);
            this.CbxRDisp.Name = "CbxRDisp";
            this.CbxRDisp.Size = new System.Drawing.Size(111, 20);
            this.CbxRDisp.TabIndex = 17;
            this.CbxRDisp.Text = "R(半径)表示";
            this.CbxRDisp.UseVisualStyleBackColor = true;
            this.CbxRDisp.CheckedChanged += new System.EventHandler(this.DispChanged);
            // 
            // BtnIdxMemo
            // 
            this.BtnIdxMemo.Location = new System.Drawing.Point(521, 8);
            this.BtnIdxMemo.Name = "BtnIdxMemo";
            this.BtnIdxMemo.Size = new System.Drawing.Size(89, 60);
            this.BtnIdxMemo.TabIndex = 16;
            this.BtnIdxMemo.Text = "CAD to Memo";
            this.BtnIdxMemo.UseVisualStyleBackColor = true;
            this.BtnIdxMemo.Click += new System.EventHandler(this.BtnIdxMemo_Click);
            // 
            // TxtGVFigureHint2
            // 
            this.TxtGVFigureHint2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.TxtGVFigureHint2.Location = new System.Drawing.Point(187, 724);
            this.TxtGVFigureHint2.Margin = new System.Windows.Forms.Padding(4);
            this.TxtGVFigureHint2.Multiline = true;
            this.TxtGVFigureHint2.Name = "TxtGVFigureHint2";
            this.TxtGVFigureHint2.Size = new System.Drawing.Size(179, 78);
            this.TxtGVFigureHint2.TabIndex = 15;
            // 
            // BtnExportFig
            // 
            this.BtnExportFig.Location = new System.Drawing.Point(73, 9);
            this.BtnExportFig.Margin = new System.Windows.Forms.Padding(4);
            this.BtnExportFig.Name = "BtnExportFig";
            this.BtnExportFig.Size = new System.Drawing.Size(60, 60);
            this.BtnExportFig.TabIndex = 14;
            this.BtnExportFig.Text = "Export";
            this.ToolTip.SetToolTip(this.BtnExportFig, "ファイルとして出力");
            this.BtnExportFig.UseVisualStyleBackColor = true;
            this.BtnExportFig.Click += new System.EventHandler(this.GUI_ExportFig);
            // 
            // BtnImportFig
            // 
            this.BtnImportFig.Location = new System.Drawing.Point(7, 9);
            this.BtnImportFig.Margin = new System.Windows.Forms.Padding(4);
            this.BtnImportFig.Name = "BtnImportFig";
            this.BtnImportFig.Size = new System.Drawing.Size(60, 60);
            this.BtnImportFig.TabIndex = 13;
            this.BtnImportFig.Text = "Import";
            this.ToolTip.SetToolTip(this.BtnImportFig, "ファイルから読み込み");
            this.BtnImportFig.UseVisualStyleBackColor = true;
            this.BtnImportFig.Click += new System.EventHandler(this.GUI_ImportFig);
            // 
            // LblSelComLength
            // 
            this.LblSelComLength.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LblSelComLength.AutoSize = true;
            this.LblSelComLength.Location = new System.Drawing.Point(559, 752);
            this.LblSelComLength.Name = "LblSelComLength";
            this.LblSelComLength.Size = new System.Drawing.Size(101, 16);
            this.LblSelComLength.TabIndex = 12;
            this.LblSelComLength.Text = "修正 選択長=";
            // 
            // LblSelCADLength
            // 
            this.LblSelCADLength.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LblSelCADLength.AutoSize = true;
            this.LblSelCADLength.Location = new System.Drawing.Point(559, 727);
            this.LblSelCADLength.Name = "LblSelCADLength";
            this.LblSelCADLength.Size = new System.Drawing.Size(100, 16);
            this.LblSelCADLength.TabIndex = 11;
            this.LblSelCADLength.Text = "CAD 選択長=";
            // 
            // LblFixTotalLength
            // 
            this.LblFixTotalLength.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LblFixTotalLength.AutoSize = true;
            this.LblFixTotalLength.Location = new System.Drawing.Point(383, 752);
            this.LblFixTotalLength.Name = "LblFixTotalLength";
            this.LblFixTotalLength.Size = new System.Drawing.Size(80, 16);
            this.LblFixTotalLength.TabIndex = 10;
            this.LblFixTotalLength.Text = "修正全長=";
            // 
            // LblCadTotalLength
            // 
            this.LblCadTotalLength.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LblCadTotalLength.AutoSize = true;
            this.LblCadTotalLength.Location = new System.Drawing.Point(383, 727);
            this.LblCadTotalLength.Name = "LblCadTotalLength";
            this.LblCadTotalLength.Size = new System.Drawing.Size(84, 16);
            this.LblCadTotalLength.TabIndex = 9;
            this.LblCadTotalLength.Text = "CAD 全長=";
            // 
            // BtnEditSelected
            // 
            this.BtnEditSelected.Location = new System.Drawing.Point(162, 9);
            this.BtnEditSelected.Name = "BtnEditSelected";
            this.BtnEditSelected.Size = new System.Drawing.Size(60, 60);
            this.BtnEditSelected.TabIndex = 8;
            this.BtnEditSelected.Text = "選択 修正";
            this.BtnEditSelected.UseVisualStyleBackColor = true;
            this.BtnEditSelected.Click += new System.EventHandler(this.BtnEditSelected_Click);
            // 
            // BtnComputeData
            // 
            this.BtnComputeData.Location = new System.Drawing.Point(228, 9);
            this.BtnComputeData.Name = "BtnComputeData";
            this.BtnComputeData.Size = new System.Drawing.Size(60, 60);
            this.BtnComputeData.TabIndex = 7;
            this.BtnComputeData.Text = " 再  計算";
            this.BtnComputeData.UseVisualStyleBackColor = true;
            this.BtnComputeData.Click += new System.EventHandler(this.BtnComputeData_Click);
            // 
            // TxtGVFigureHint
            // 
            this.TxtGVFigureHint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.TxtGVFigureHint.Location = new System.Drawing.Point(0, 724);
            this.TxtGVFigureHint.Margin = new System.Windows.Forms.Padding(4);
            this.TxtGVFigureHint.Multiline = true;
            this.TxtGVFigureHint.Name = "TxtGVFigureHint";
            this.TxtGVFigureHint.Size = new System.Drawing.Size(179, 78);
            this.TxtGVFigureHint.TabIndex = 4;
            // 
            // BtnFigureClear
            // 
            this.BtnFigureClear.Location = new System.Drawing.Point(629, 8);
            this.BtnFigureClear.Margin = new System.Windows.Forms.Padding(4);
            this.BtnFigureClear.Name = "BtnFigureClear";
            this.BtnFigureClear.Size = new System.Drawing.Size(91, 60);
            this.BtnFigureClear.TabIndex = 3;
            this.BtnFigureClear.Text = "ClearAll FixData";
            this.ToolTip.SetToolTip(this.BtnFigureClear, "修正データを全てクリアします");
            this.BtnFigureClear.UseVisualStyleBackColor = true;
            this.BtnFigureClear.Click += new System.EventHandler(this.BtnFigureClear_Click);
            // 
            // GVFigure
            // 
            this.GVFigure.AllowUserToAddRows = false;
            this.GVFigure.AllowUserToDeleteRows = false;
            this.GVFigure.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GVFigure.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GVFigure.Location = new System.Drawing.Point(0, 76);
            this.GVFigure.Margin = new System.Windows.Forms.Padding(4);
            this.GVFigure.Name = "GVFigure";
            this.GVFigure.RowHeadersWidth = 51;
            this.GVFigure.RowTemplate.Height = 21;
            this.GVFigure.Size = new System.Drawing.Size(727, 640);
            this.GVFigure.TabIndex = 1;
            this.GVFigure.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GVFigure_CellDoubleClick);
            this.GVFigure.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grid_ProjectDataChanged);
            this.GVFigure.CurrentCellChanged += new System.EventHandler(this.GVFigure_CurrentCellChanged);
            this.GVFigure.SelectionChanged += new System.EventHandler(this.GVFigure_SelectionChanged);
            this.GVFigure.Enter += new System.EventHandler(this.GVFigure_Enter);
            this.GVFigure.Leave += new System.EventHandler(this.GVFigure_Leave);
            // 
            // TPMaterial
            // 
            this.TPMaterial.Controls.Add(this.BtnImportMaterialFromCSV);
            this.TPMaterial.Controls.Add(this.TabMaterial);
            this.TPMaterial.Controls.Add(this.BtnSaveMaterial);
            this.TPMaterial.Controls.Add(this.BtnLoadMaterial);
            this.TPMaterial.Location = new System.Drawing.Point(4, 26);
            this.TPMaterial.Margin = new System.Windows.Forms.Padding(4);
            this.TPMaterial.Name = "TPMaterial";
            this.TPMaterial.Padding = new System.Windows.Forms.Padding(3);
            this.TPMaterial.Size = new System.Drawing.Size(727, 802);
            this.TPMaterial.TabIndex = 4;
            this.TPMaterial.Text = "素材パラメータ";
            this.TPMaterial.UseVisualStyleBackColor = true;
            // 
            // BtnImportMaterialFromCSV
            // 
            this.BtnImportMaterialFromCSV.Location = new System.Drawing.Point(181, 8);
            this.BtnImportMaterialFromCSV.Margin = new System.Windows.Forms.Padding(4);
            this.BtnImportMaterialFromCSV.Name = "BtnImportMaterialFromCSV";
            this.BtnImportMaterialFromCSV.Size = new System.Drawing.Size(60, 60);
            this.BtnImportMaterialFromCSV.TabIndex = 8;
            this.BtnImportMaterialFromCSV.Text = "From CSV";
            this.ToolTip.SetToolTip(this.BtnImportMaterialFromCSV, "CSVから読み込みます");
            this.BtnImportMaterialFromCSV.UseVisualStyleBackColor = true;
            this.BtnImportMaterialFromCSV.Click += new System.EventHandler(this.BtnImportMaterialFromCSV_Click);
            // 
            // TabMaterial
            // 
            this.TabMaterial.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TabMaterial.Controls.Add(this.TPDesc);
            this.TabMaterial.Controls.Add(this.TPTableP);
            this.TabMaterial.Controls.Add(this.TPTableM);
            this.TabMaterial.Location = new System.Drawing.Point(8, 75);
            this.TabMaterial.Name = "TabMaterial";
            this.TabMaterial.SelectedIndex = 0;
            this.TabMaterial.Size = new System.Drawing.Size(711, 719);
            this.TabMaterial.TabIndex = 7;
            // 
            // TPDesc
            // 
            this.TPDesc.Controls.Add(this.GVMaterial);
            this.TPDesc.Location = new System.Drawing.Point(4, 26);
            this.TPDesc.Name = "TPDesc";
            this.TPDesc.Padding = new System.Windows.Forms.Padding(3);
            this.TPDesc.Size = new System.Drawing.Size(703, 689);
            this.TPDesc.TabIndex = 0;
            this.TPDesc.Text = "概要";
            this.TPDesc.UseVisualStyleBackColor = true;
            // 
            // GVMaterial
            // 
            this.GVMaterial.AllowUserToAddRows = false;
            this.GVMaterial.AllowUserToDeleteRows = false;
            this.GVMaterial.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GVMaterial.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GVMaterial.Location = new System.Drawing.Point(0, 0);
            this.GVMaterial.Margin = new System.Windows.Forms.Padding(4);
            this.GVMaterial.Name = "GVMaterial";
            this.GVMaterial.RowHeadersWidth = 51;
            this.GVMaterial.RowTemplate.Height = 21;
            this.GVMaterial.Size = new System.Drawing.Size(703, 794);
            this.GVMaterial.TabIndex = 6;
            this.GVMaterial.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grid_ProjectDataChanged);
            // 
            // TPTableP
            // 
            this.TPTableP.Controls.Add(this.GVMatTblP);
            this.TPTableP.Location = new System.Drawing.Point(4, 26);
            this.TPTableP.Name = "TPTableP";
            this.TPTableP.Padding = new System.Windows.Forms.Padding(3);
            this.TPTableP.Size = new System.Drawing.Size(703, 689);
            this.TPTableP.TabIndex = 1;
            this.TPTableP.Text = "+側テーブル";
            this.TPTableP.UseVisualStyleBackColor = true;
            // 
            // GVMatTblP
            // 
            this.GVMatTblP.AllowUserToAddRows = false;
            this.GVMatTblP.AllowUserToDeleteRows = false;
            this.GVMatTblP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GVMatTblP.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GVMatTblP.Location = new System.Drawing.Point(0, 0);
            this.GVMatTblP.Margin = new System.Windows.Forms.Padding(4);
            this.GVMatTblP.Name = "GVMatTblP";
            this.GVMatTblP.RowHeadersWidth = 51;
            this.GVMatTblP.RowTemplate.Height = 21;
            this.GVMatTblP.Size = new System.Drawing.Size(703, 733);
            this.GVMatTblP.TabIndex = 7;
            // 
            // TPTableM
            // 
            this.TPTableM.Controls.Add(this.GVMatTblM);
            this.TPTableM.Location = new System.Drawing.Point(4, 26);
            this.TPTableM.Name = "TPTableM";
            this.TPTableM.Size = new System.Drawing.Size(703, 689);
            this.TPTableM.TabIndex = 2;
            this.TPTableM.Text = "-側テーブル";
            this.TPTableM.UseVisualStyleBackColor = true;
            // 
            // GVMatTblM
            // 
            this.GVMatTblM.AllowUserToAddRows = false;
            this.GVMatTblM.AllowUserToDeleteRows = false;
            this.GVMatTblM.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GVMatTblM.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GVMatTblM.Location = new System.Drawing.Point(0, 0);
            this.GVMatTblM.Margin = new System.Windows.Forms.Padding(4);
            this.GVMatTblM.Name = "GVMatTblM";
            this.GVMatTblM.RowHeadersWidth = 51;
            this.GVMatTblM.RowTemplate.Height = 21;
            this.GVMatTblM.Size = new System.Drawing.Size(703, 737);
            this.GVMatTblM.TabIndex = 8;
            // 
            // BtnSaveMaterial
            // 
            this.BtnSaveMaterial.Location = new System.Drawing.Point(74, 8);
            this.BtnSaveMaterial.Margin = new System.Windows.Forms.Padding(4);
            this.BtnSaveMaterial.Name = "BtnSaveMaterial";
            this.BtnSaveMaterial.Size = new System.Drawing.Size(60, 60);
            this.BtnSaveMaterial.TabIndex = 6;
            this.BtnSaveMaterial.Text = "Export";
            this.ToolTip.SetToolTip(this.BtnSaveMaterial, "ファイルとして出力");
            this.BtnSaveMaterial.UseVisualStyleBackColor = true;
            this.BtnSaveMaterial.Click += new System.EventHandler(this.BtnSaveMaterial_Click);
            // 
            // BtnLoadMaterial
            // 
            this.BtnLoadMaterial.Location = new System.Drawing.Point(8, 8);
            this.BtnLoadMaterial.Margin = new System.Windows.Forms.Padding(4);
            this.BtnLoadMaterial.Name = "BtnLoadMaterial";
            this.BtnLoadMaterial.Size = new System.Drawing.Size(60, 60);
            this.BtnLoadMaterial.TabIndex = 3;
            this.BtnLoadMaterial.Text = "Import";
            this.ToolTip.SetToolTip(this.BtnLoadMaterial, "ファイルから読み込み");
            this.BtnLoadMaterial.UseVisualStyleBackColor = true;
            this.BtnLoadMaterial.Click += new System.EventHandler(this.BtnLoadMaterial_Click);
            // 
            // TPMachine
            // 
            this.TPMachine.Controls.Add(this.BtnNCExpSetting);
            this.TPMachine.Controls.Add(this.label19);
            this.TPMachine.Controls.Add(this.label18);
            this.TPMachine.Controls.Add(this.BtnDefaultScriptSetting);
            this.TPMachine.Controls.Add(this.BtnPushPull);
            this.TPMachine.Controls.Add(this.label17);
            this.TPMachine.Controls.Add(this.TxtMachineTransScript);
            this.TPMachine.Controls.Add(this.label16);
            this.TPMachine.Controls.Add(this.TxtMachineTransMethod);
            this.TPMachine.Controls.Add(this.label15);
            this.TPMachine.Controls.Add(this.TxtMachineGCodeStyle);
            this.TPMachine.Controls.Add(this.TxtMachineFeedAMove);
            this.TPMachine.Controls.Add(this.TxtMachineFeedSpeedBase);
            this.TPMachine.Controls.Add(this.TxtMachineLoopCount);
            this.TPMachine.Controls.Add(this.label14);
            this.TPMachine.Controls.Add(this.TxtMachineGCodeMemo);
            this.TPMachine.Controls.Add(this.label4);
            this.TPMachine.Controls.Add(this.TxtMachineSendFileName);
            this.TPMachine.Controls.Add(this.BtnExportMachine);
            this.TPMachine.Controls.Add(this.BtnImportMachine);
            this.TPMachine.Controls.Add(this.label13);
            this.TPMachine.Controls.Add(this.label12);
            this.TPMachine.Controls.Add(this.label11);
            this.TPMachine.Controls.Add(this.label10);
            this.TPMachine.Controls.Add(this.label8);
            this.TPMachine.Controls.Add(this.TxtMachineMinus);
            this.TPMachine.Controls.Add(this.label9);
            this.TPMachine.Controls.Add(this.TxtMachinePlus);
            this.TPMachine.Controls.Add(this.label7);
            this.TPMachine.Controls.Add(this.label6);
            this.TPMachine.Controls.Add(this.label5);
            this.TPMachine.Controls.Add(this.TxtMachineFileName);
            this.TPMachine.Controls.Add(this.TxtMachineFTPPass);
            this.TPMachine.Controls.Add(this.label3);
            this.TPMachine.Controls.Add(this.TxtMachineFTPUser);
            this.TPMachine.Controls.Add(this.label2);
            this.TPMachine.Controls.Add(this.TxtMachineName);
            this.TPMachine.Controls.Add(this.label1);
            this.TPMachine.Controls.Add(this.TxtMachineIP);
            this.TPMachine.Controls.Add(this.TxtMachineEndCode);
            this.TPMachine.Controls.Add(this.TxtMachineStartCode);
            this.TPMachine.Location = new System.Drawing.Point(4, 26);
            this.TPMachine.Name = "TPMachine";
            this.TPMachine.Padding = new System.Windows.Forms.Padding(3);
            this.TPMachine.Size = new System.Drawing.Size(727, 802);
            this.TPMachine.TabIndex = 6;
            this.TPMachine.Text = "加工機";
            this.TPMachine.UseVisualStyleBackColor = true;
            // 
            // BtnNCExpSetting
            // 
            this.BtnNCExpSetting.Location = new System.Drawing.Point(8, 557);
            this.BtnNCExpSetting.Name = "BtnNCExpSetting";
            this.BtnNCExpSetting.Size = new System.Drawing.Size(145, 35);
            this.BtnNCExpSetting.TabIndex = 40;
            this.BtnNCExpSetting.Text = "標準NCExp設定";
            this.BtnNCExpSetting.UseVisualStyleBackColor = true;
            this.BtnNCExpSetting.Click += new System.EventHandler(this.BtnNCExpSetting_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(16, 638);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(113, 16);
            this.label19.TabIndex = 39;
            this.label19.Text = "Fanuc/Siemens";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(399, 492);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(142, 16);
            this.label18.TabIndex = 38;
            this.label18.Text = "1に設定してください。";
            // 
            // BtnDefaultScriptSetting
            // 
            this.BtnDefaultScriptSetting.Location = new System.Drawing.Point(8, 592);
            this.BtnDefaultScriptSetting.Name = "BtnDefaultScriptSetting";
            this.BtnDefaultScriptSetting.Size = new System.Drawing.Size(145, 35);
            this.BtnDefaultScriptSetting.TabIndex = 37;
            this.BtnDefaultScriptSetting.Text = "標準スクリプト設定";
            this.BtnDefaultScriptSetting.UseVisualStyleBackColor = true;
            this.BtnDefaultScriptSetting.Click += new System.EventHandler(this.BtnDefaultScriptSetting_Click);
            // 
            // BtnPushPull
            // 
            this.BtnPushPull.Location = new System.Drawing.Point(8, 347);
            this.BtnPushPull.Name = "BtnPushPull";
            this.BtnPushPull.Size = new System.Drawing.Size(145, 45);
            this.BtnPushPull.TabIndex = 36;
            this.BtnPushPull.Text = "遷移時シリンダ動作";
            this.BtnPushPull.UseVisualStyleBackColor = true;
            this.BtnPushPull.Click += new System.EventHandler(this.BtnPushPull_Click);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(398, 566);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(171, 16);
            this.label17.TabIndex = 35;
            this.label17.Text = "1:NCExp/2:Script/3:FTP";
            // 
            // TxtMachineTransScript
            // 
            this.TxtMachineTransScript.Location = new System.Drawing.Point(292, 592);
            this.TxtMachineTransScript.Name = "TxtMachineTransScript";
            this.TxtMachineTransScript.Size = new System.Drawing.Size(285, 23);
            this.TxtMachineTransScript.TabIndex = 15;
            this.TxtMachineTransScript.TextChanged += new System.EventHandler(this.UI_ProjectDataChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(159, 599);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(95, 16);
            this.label16.TabIndex = 34;
            this.label16.Text = "転送スクリプト";
            // 
            // TxtMachineTransMethod
            // 
            this.TxtMachineTransMethod.Location = new System.Drawing.Point(292, 563);
            this.TxtMachineTransMethod.Mask = "9";
            this.TxtMachineTransMethod.Name = "TxtMachineTransMethod";
            this.TxtMachineTransMethod.Size = new System.Drawing.Size(100, 23);
            this.TxtMachineTransMethod.TabIndex = 14;
            this.TxtMachineTransMethod.TextChanged += new System.EventHandler(this.UI_ProjectDataChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(159, 570);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(72, 16);
            this.label15.TabIndex = 32;
            this.label15.Text = "転送方法";
            // 
            // TxtMachineGCodeStyle
            // 
            this.TxtMachineGCodeStyle.Location = new System.Drawing.Point(292, 489);
            this.TxtMachineGCodeStyle.Mask = "9";
            this.TxtMachineGCodeStyle.Name = "TxtMachineGCodeStyle";
            this.TxtMachineGCodeStyle.Size = new System.Drawing.Size(100, 23);
            this.TxtMachineGCodeStyle.TabIndex = 12;
            this.TxtMachineGCodeStyle.TextChanged += new System.EventHandler(this.UI_ProjectDataChanged);
            // 
            // TxtMachineFeedAMove
            // 
            this.TxtMachineFeedAMove.Location = new System.Drawing.Point(292, 460);
            this.TxtMachineFeedAMove.Mask = "99999";
            this.TxtMachineFeedAMove.Name = "TxtMachineFeedAMove";
            this.TxtMachineFeedAMove.Size = new System.Drawing.Size(100, 23);
            this.TxtMachineFeedAMove.TabIndex = 11;
            this.TxtMachineFeedAMove.TextChanged += new System.EventHandler(this.UI_ProjectDataChanged);
            // 
            // TxtMachineFeedSpeedBase
            // 
            this.TxtMachineFeedSpeedBase.Location = new System.Drawing.Point(292, 432);
            this.TxtMachineFeedSpeedBase.Mask = "99999";
            this.TxtMachineFeedSpeedBase.Name = "TxtMachineFeedSpeedBase";
            this.TxtMachineFeedSpeedBase.Size = new System.Drawing.Size(100, 23);
            this.TxtMachineFeedSpeedBase.TabIndex = 10;
            this.TxtMachineFeedSpeedBase.TextChanged += new System.EventHandler(this.UI_ProjectDataChanged);
            // 
            // TxtMachineLoopCount
            // 
            this.TxtMachineLoopCount.Location = new System.Drawing.Point(292, 402);
            this.TxtMachineLoopCount.Mask = "99999";
            this.TxtMachineLoopCount.Name = "TxtMachineLoopCount";
            this.TxtMachineLoopCount.Size = new System.Drawing.Size(100, 23);
            this.TxtMachineLoopCount.TabIndex = 9;
            this.TxtMachineLoopCount.TextChanged += new System.EventHandler(this.UI_ProjectDataChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(159, 521);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(78, 16);
            this.label14.TabIndex = 31;
            this.label14.Text = "Gコードメモ";
            // 
            // TxtMachineGCodeMemo
            // 
            this.TxtMachineGCodeMemo.Location = new System.Drawing.Point(292, 517);
            this.TxtMachineGCodeMemo.Name = "TxtMachineGCodeMemo";
            this.TxtMachineGCodeMemo.Size = new System.Drawing.Size(285, 23);
            this.TxtMachineGCodeMemo.TabIndex = 13;
            this.TxtMachineGCodeMemo.TextChanged += new System.EventHandler(this.UI_ProjectDataChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(138, 79);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(133, 16);
            this.label4.TabIndex = 28;
            this.label4.Text = "送信準備ファイル名";
            // 
            // TxtMachineSendFileName
            // 
            this.TxtMachineSendFileName.Location = new System.Drawing.Point(292, 76);
            this.TxtMachineSendFileName.Name = "TxtMachineSendFileName";
            this.TxtMachineSendFileName.Size = new System.Drawing.Size(285, 23);
            this.TxtMachineSendFileName.TabIndex = 4;
            this.TxtMachineSendFileName.TextChanged += new System.EventHandler(this.UI_ProjectDataChanged);
            // 
            // BtnExportMachine
            // 
            this.BtnExportMachine.Location = new System.Drawing.Point(74, 8);
            this.BtnExportMachine.Margin = new System.Windows.Forms.Padding(4);
            this.BtnExportMachine.Name = "BtnExportMachine";
            this.BtnExportMachine.Size = new System.Drawing.Size(60, 60);
            this.BtnExportMachine.TabIndex = 1;
            this.BtnExportMachine.Text = "Export";
            this.ToolTip.SetToolTip(this.BtnExportMachine, "ファイルとして出力");
            this.BtnExportMachine.UseVisualStyleBackColor = true;
            this.BtnExportMachine.Click += new System.EventHandler(this.BtnExportMachine_Click);
            // 
            // BtnImportMachine
            // 
            this.BtnImportMachine.Location = new System.Drawing.Point(8, 8);
            this.BtnImportMachine.Margin = new System.Windows.Forms.Padding(4);
            this.BtnImportMachine.Name = "BtnImportMachine";
            this.BtnImportMachine.Size = new System.Drawing.Size(60, 60);
            this.BtnImportMachine.TabIndex = 0;
            this.BtnImportMachine.Text = "Import";
            this.ToolTip.SetToolTip(this.BtnImportMachine, "ファイルの読み込み");
            this.BtnImportMachine.UseVisualStyleBackColor = true;
            this.BtnImportMachine.Click += new System.EventHandler(this.BtnImportMachine_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(159, 492);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(103, 16);
            this.label13.TabIndex = 25;
            this.label13.Text = "Gコードスタイル";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(159, 463);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(98, 16);
            this.label12.TabIndex = 23;
            this.label12.Text = "A軸移動速度";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(159, 434);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(104, 16);
            this.label11.TabIndex = 21;
            this.label11.Text = "基本加工速度";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(159, 405);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(56, 16);
            this.label10.TabIndex = 19;
            this.label10.Text = "生産数";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(159, 376);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(105, 16);
            this.label8.TabIndex = 17;
            this.label8.Text = "マイナス遷移時";
            // 
            // TxtMachineMinus
            // 
            this.TxtMachineMinus.Location = new System.Drawing.Point(292, 372);
            this.TxtMachineMinus.Name = "TxtMachineMinus";
            this.TxtMachineMinus.Size = new System.Drawing.Size(285, 23);
            this.TxtMachineMinus.TabIndex = 8;
            this.TxtMachineMinus.TextChanged += new System.EventHandler(this.UI_ProjectDataChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(159, 347);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(91, 16);
            this.label9.TabIndex = 15;
            this.label9.Text = "プラス遷移時";
            // 
            // TxtMachinePlus
            // 
            this.TxtMachinePlus.Location = new System.Drawing.Point(292, 343);
            this.TxtMachinePlus.Name = "TxtMachinePlus";
            this.TxtMachinePlus.Size = new System.Drawing.Size(285, 23);
            this.TxtMachinePlus.TabIndex = 7;
            this.TxtMachinePlus.TextChanged += new System.EventHandler(this.UI_ProjectDataChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(181, 253);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(87, 16);
            this.label7.TabIndex = 13;
            this.label7.Text = "終了Gコード";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(181, 145);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(87, 16);
            this.label6.TabIndex = 12;
            this.label6.Text = "開始Gコード";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(199, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 16);
            this.label5.TabIndex = 11;
            this.label5.Text = "ファイル名";
            // 
            // TxtMachineFileName
            // 
            this.TxtMachineFileName.Location = new System.Drawing.Point(292, 18);
            this.TxtMachineFileName.Name = "TxtMachineFileName";
            this.TxtMachineFileName.Size = new System.Drawing.Size(285, 23);
            this.TxtMachineFileName.TabIndex = 2;
            this.TxtMachineFileName.TextChanged += new System.EventHandler(this.UI_ProjectDataChanged);
            // 
            // TxtMachineFTPPass
            // 
            this.TxtMachineFTPPass.Location = new System.Drawing.Point(442, 663);
            this.TxtMachineFTPPass.Name = "TxtMachineFTPPass";
            this.TxtMachineFTPPass.Size = new System.Drawing.Size(135, 23);
            this.TxtMachineFTPPass.TabIndex = 18;
            this.TxtMachineFTPPass.TextChanged += new System.EventHandler(this.UI_ProjectDataChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(121, 666);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(147, 16);
            this.label3.TabIndex = 7;
            this.label3.Text = "CNC FTP USER/PW";
            // 
            // TxtMachineFTPUser
            // 
            this.TxtMachineFTPUser.Location = new System.Drawing.Point(292, 663);
            this.TxtMachineFTPUser.Name = "TxtMachineFTPUser";
            this.TxtMachineFTPUser.Size = new System.Drawing.Size(144, 23);
            this.TxtMachineFTPUser.TabIndex = 17;
            this.ToolTip.SetToolTip(this.TxtMachineFTPUser, "記入するとFTP転送");
            this.TxtMachineFTPUser.TextChanged += new System.EventHandler(this.UI_ProjectDataChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(199, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "機械名称";
            // 
            // TxtMachineName
            // 
            this.TxtMachineName.Location = new System.Drawing.Point(292, 47);
            this.TxtMachineName.Name = "TxtMachineName";
            this.TxtMachineName.Size = new System.Drawing.Size(285, 23);
            this.TxtMachineName.TabIndex = 3;
            this.TxtMachineName.TextChanged += new System.EventHandler(this.UI_ProjectDataChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(155, 637);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "CNC-FTP Path";
            // 
            // TxtMachineIP
            // 
            this.TxtMachineIP.Location = new System.Drawing.Point(292, 634);
            this.TxtMachineIP.Name = "TxtMachineIP";
            this.TxtMachineIP.Size = new System.Drawing.Size(285, 23);
            this.TxtMachineIP.TabIndex = 16;
            this.ToolTip.SetToolTip(this.TxtMachineIP, "ftp://x.x.x.x/folder_to などを指定します");
            this.TxtMachineIP.TextChanged += new System.EventHandler(this.UI_ProjectDataChanged);
            // 
            // TxtMachineEndCode
            // 
            this.TxtMachineEndCode.Location = new System.Drawing.Point(292, 216);
            this.TxtMachineEndCode.Multiline = true;
            this.TxtMachineEndCode.Name = "TxtMachineEndCode";
            this.TxtMachineEndCode.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.TxtMachineEndCode.Size = new System.Drawing.Size(285, 105);
            this.TxtMachineEndCode.TabIndex = 6;
            this.TxtMachineEndCode.WordWrap = false;
            this.TxtMachineEndCode.TextChanged += new System.EventHandler(this.UI_ProjectDataChanged);
            // 
            // TxtMachineStartCode
            // 
            this.TxtMachineStartCode.Location = new System.Drawing.Point(292, 105);
            this.TxtMachineStartCode.Multiline = true;
            this.TxtMachineStartCode.Name = "TxtMachineStartCode";
            this.TxtMachineStartCode.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.TxtMachineStartCode.Size = new System.Drawing.Size(285, 105);
            this.TxtMachineStartCode.TabIndex = 5;
            this.TxtMachineStartCode.WordWrap = false;
            this.TxtMachineStartCode.TextChanged += new System.EventHandler(this.UI_ProjectDataChanged);
            // 
            // TPGCode
            // 
            this.TPGCode.Controls.Add(this.CbxGCodeHoseiComment);
            this.TPGCode.Controls.Add(this.BtnGCodeSearch_U);
            this.TPGCode.Controls.Add(this.TxtFindWord);
            this.TPGCode.Controls.Add(this.BtnGCodeSearch_D);
            this.TPGCode.Controls.Add(this.CbxGCodeUserEdit);
            this.TPGCode.Controls.Add(this.BtnSendGCode);
            this.TPGCode.Controls.Add(this.BtnGCodeOutput);
            this.TPGCode.Controls.Add(this.CbxOpenOutputFile);
            this.TPGCode.Controls.Add(this.BtnGenerateGCode);
            this.TPGCode.Controls.Add(this.TxtGCode);
            this.TPGCode.Location = new System.Drawing.Point(4, 26);
            this.TPGCode.Name = "TPGCode";
            this.TPGCode.Padding = new System.Windows.Forms.Padding(3);
            this.TPGCode.Size = new System.Drawing.Size(727, 802);
            this.TPGCode.TabIndex = 5;
            this.TPGCode.Text = "Gコード";
            this.TPGCode.UseVisualStyleBackColor = true;
            // 
            // CbxGCodeHoseiComment
            // 
            this.CbxGCodeHoseiComment.AutoSize = true;
            this.CbxGCodeHoseiComment.Location = new System.Drawing.Point(101, 18);
            this.CbxGCodeHoseiComment.Name = "CbxGCodeHoseiComment";
            this.CbxGCodeHoseiComment.Size = new System.Drawing.Size(205, 20);
            this.CbxGCodeHoseiComment.TabIndex = 17;
            this.CbxGCodeHoseiComment.Text = "素材パラ補正の分析コメント";
            this.CbxGCodeHoseiComment.UseVisualStyleBackColor = true;
            // 
            // BtnGCodeSearch_U
            // 
            this.BtnGCodeSearch_U.Location = new System.Drawing.Point(532, 8);
            this.BtnGCodeSearch_U.Name = "BtnGCodeSearch_U";
            this.BtnGCodeSearch_U.Size = new System.Drawing.Size(95, 29);
            this.BtnGCodeSearch_U.TabIndex = 16;
            this.BtnGCodeSearch_U.Text = "上を検索";
            this.BtnGCodeSearch_U.UseVisualStyleBackColor = true;
            this.BtnGCodeSearch_U.Click += new System.EventHandler(this.GCodeTextSearch);
            // 
            // TxtFindWord
            // 
            this.TxtFindWord.Location = new System.Drawing.Point(375, 27);
            this.TxtFindWord.Name = "TxtFindWord";
            this.TxtFindWord.Size = new System.Drawing.Size(151, 23);
            this.TxtFindWord.TabIndex = 15;
            // 
            // BtnGCodeSearch_D
            // 
            this.BtnGCodeSearch_D.Location = new System.Drawing.Point(532, 39);
            this.BtnGCodeSearch_D.Name = "BtnGCodeSearch_D";
            this.BtnGCodeSearch_D.Size = new System.Drawing.Size(95, 29);
            this.BtnGCodeSearch_D.TabIndex = 14;
            this.BtnGCodeSearch_D.Text = "下を検索";
            this.BtnGCodeSearch_D.UseVisualStyleBackColor = true;
            this.BtnGCodeSearch_D.Click += new System.EventHandler(this.GCodeTextSearch);
            // 
            // CbxGCodeUserEdit
            // 
            this.CbxGCodeUserEdit.AutoSize = true;
            this.CbxGCodeUserEdit.Location = new System.Drawing.Point(101, 44);
            this.CbxGCodeUserEdit.Name = "CbxGCodeUserEdit";
            this.CbxGCodeUserEdit.Size = new System.Drawing.Size(224, 20);
            this.CbxGCodeUserEdit.TabIndex = 13;
            this.CbxGCodeUserEdit.Text = "ユーザーによる手動変更を許可";
            this.CbxGCodeUserEdit.UseVisualStyleBackColor = true;
            this.CbxGCodeUserEdit.CheckedChanged += new System.EventHandler(this.CbxGCodeUserEdit_CheckedChanged);
            // 
            // BtnSendGCode
            // 
            this.BtnSendGCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnSendGCode.Location = new System.Drawing.Point(10, 720);
            this.BtnSendGCode.Margin = new System.Windows.Forms.Padding(4);
            this.BtnSendGCode.Name = "BtnSendGCode";
            this.BtnSendGCode.Size = new System.Drawing.Size(333, 67);
            this.BtnSendGCode.TabIndex = 12;
            this.BtnSendGCode.Text = "送信準備フォルダへ保存";
            this.BtnSendGCode.UseVisualStyleBackColor = true;
            this.BtnSendGCode.Click += new System.EventHandler(this.GUI_SendGCode);
            // 
            // BtnGCodeOutput
            // 
            this.BtnGCodeOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnGCodeOutput.Location = new System.Drawing.Point(362, 720);
            this.BtnGCodeOutput.Margin = new System.Windows.Forms.Padding(4);
            this.BtnGCodeOutput.Name = "BtnGCodeOutput";
            this.BtnGCodeOutput.Size = new System.Drawing.Size(344, 67);
            this.BtnGCodeOutput.TabIndex = 11;
            this.BtnGCodeOutput.Text = "ファイルとして保存";
            this.BtnGCodeOutput.UseVisualStyleBackColor = true;
            this.BtnGCodeOutput.Click += new System.EventHandler(this.GUI_SaveGCode);
            // 
            // CbxOpenOutputFile
            // 
            this.CbxOpenOutputFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CbxOpenOutputFile.AutoSize = true;
            this.CbxOpenOutputFile.Location = new System.Drawing.Point(10, 693);
            this.CbxOpenOutputFile.Name = "CbxOpenOutputFile";
            this.CbxOpenOutputFile.Size = new System.Drawing.Size(276, 20);
            this.CbxOpenOutputFile.TabIndex = 10;
            this.CbxOpenOutputFile.Text = "保存後ファイルを関連付けたアプリで開く";
            this.CbxOpenOutputFile.UseVisualStyleBackColor = true;
            // 
            // BtnGenerateGCode
            // 
            this.BtnGenerateGCode.Location = new System.Drawing.Point(6, 8);
            this.BtnGenerateGCode.Margin = new System.Windows.Forms.Padding(4);
            this.BtnGenerateGCode.Name = "BtnGenerateGCode";
            this.BtnGenerateGCode.Size = new System.Drawing.Size(76, 60);
            this.BtnGenerateGCode.TabIndex = 9;
            this.BtnGenerateGCode.Text = "GCode 生成";
            this.BtnGenerateGCode.UseVisualStyleBackColor = true;
            this.BtnGenerateGCode.Click += new System.EventHandler(this.GUI_GenerateGCode);
            // 
            // TxtGCode
            // 
            this.TxtGCode.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtGCode.Font = new System.Drawing.Font("ＭＳ ゴシック", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TxtGCode.Location = new System.Drawing.Point(6, 75);
            this.TxtGCode.MaxLength = 0;
            this.TxtGCode.Multiline = true;
            this.TxtGCode.Name = "TxtGCode";
            this.TxtGCode.ReadOnly = true;
            this.TxtGCode.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.TxtGCode.Size = new System.Drawing.Size(713, 603);
            this.TxtGCode.TabIndex = 4;
            this.TxtGCode.Text = "123456";
            this.TxtGCode.WordWrap = false;
            // 
            // TPDebug
            // 
            this.TPDebug.Controls.Add(this.CbxDebug);
            this.TPDebug.Controls.Add(this.LblUnityHWND);
            this.TPDebug.Controls.Add(this.TxtLog);
            this.TPDebug.Location = new System.Drawing.Point(4, 26);
            this.TPDebug.Margin = new System.Windows.Forms.Padding(4);
            this.TPDebug.Name = "TPDebug";
            this.TPDebug.Padding = new System.Windows.Forms.Padding(3);
            this.TPDebug.Size = new System.Drawing.Size(727, 802);
            this.TPDebug.TabIndex = 2;
            this.TPDebug.Text = "( 開発用 )";
            this.TPDebug.UseVisualStyleBackColor = true;
            // 
            // CbxDebug
            // 
            this.CbxDebug.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CbxDebug.AutoSize = true;
            this.CbxDebug.Checked = true;
            this.CbxDebug.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CbxDebug.Location = new System.Drawing.Point(9, 630);
            this.CbxDebug.Margin = new System.Windows.Forms.Padding(4);
            this.CbxDebug.Name = "CbxDebug";
            this.CbxDebug.Size = new System.Drawing.Size(124, 20);
            this.CbxDebug.TabIndex = 7;
            this.CbxDebug.Text = "DEBUG MODE";
            this.CbxDebug.UseVisualStyleBackColor = true;
            this.CbxDebug.CheckedChanged += new System.EventHandler(this.CbxDebug_CheckedChanged);
            // 
            // LblUnityHWND
            // 
            this.LblUnityHWND.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LblUnityHWND.AutoSize = true;
            this.LblUnityHWND.Location = new System.Drawing.Point(60, 744);
            this.LblUnityHWND.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LblUnityHWND.Name = "LblUnityHWND";
            this.LblUnityHWND.Size = new System.Drawing.Size(46, 16);
            this.LblUnityHWND.TabIndex = 5;
            this.LblUnityHWND.Text = "label1";
            // 
            // TxtLog
            // 
            this.TxtLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtLog.Location = new System.Drawing.Point(9, 8);
            this.TxtLog.Margin = new System.Windows.Forms.Padding(4);
            this.TxtLog.Multiline = true;
            this.TxtLog.Name = "TxtLog";
            this.TxtLog.Size = new System.Drawing.Size(700, 583);
            this.TxtLog.TabIndex = 0;
            // 
            // SelectExecDialog
            // 
            this.SelectExecDialog.DefaultExt = "exe";
            // 
            // ToolTip
            // 
            this.ToolTip.Popup += new System.Windows.Forms.PopupEventHandler(this.ToolTip1_Popup);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1533, 948);
            this.Controls.Add(this.PnlForm);
            this.Controls.Add(this.MenuStrip1);
            this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.KeyPreview = true;
            this.Name = "FrmMain";
            this.Text = "BendShape";
            this.Activated += new System.EventHandler(this.FrmMain_Activated);
            this.Deactivate += new System.EventHandler(this.FrmMain_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMain_KeyDown);
            this.MenuStrip1.ResumeLayout(false);
            this.MenuStrip1.PerformLayout();
            this.PnlForm.ResumeLayout(false);
            this.PnlMain.ResumeLayout(false);
            this.PnlMain.PerformLayout();
            this.TabMain.ResumeLayout(false);
            this.TPFixture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GVFixtureParams)).EndInit();
            this.TPFigure.ResumeLayout(false);
            this.TPFigure.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GVFigure)).EndInit();
            this.TPMaterial.ResumeLayout(false);
            this.TabMaterial.ResumeLayout(false);
            this.TPDesc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GVMaterial)).EndInit();
            this.TPTableP.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GVMatTblP)).EndInit();
            this.TPTableM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GVMatTblM)).EndInit();
            this.TPMachine.ResumeLayout(false);
            this.TPMachine.PerformLayout();
            this.TPGCode.ResumeLayout(false);
            this.TPGCode.PerformLayout();
            this.TPDebug.ResumeLayout(false);
            this.TPDebug.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.OpenFileDialog OpenFileDialog;
        private System.Windows.Forms.SaveFileDialog SaveFileDialog;
        private System.Windows.Forms.Timer TimerClientStart;
        private System.Windows.Forms.Timer TimerSelection;
        private System.Windows.Forms.MenuStrip MenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miExportFigData;
        private System.Windows.Forms.ToolStripMenuItem miLoadProject;
        private System.Windows.Forms.ToolStripMenuItem miSaveProject;
        private System.Windows.Forms.ToolStripMenuItem miSaveProjectAs;
        private System.Windows.Forms.ToolStripMenuItem miFileExit;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem documentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_RestartGraphicTool;
        private System.Windows.Forms.Timer TimerServerPolling;
        private System.Windows.Forms.Panel PnlForm;
        private System.Windows.Forms.Splitter UniSplit;
        private System.Windows.Forms.Panel 
            PnlMain;
        private System.Windows.Forms.TabControl TabMain;
        private System.Windows.Forms.TabPage TPFixture;
        private System.Windows.Forms.Button BtnFixtureDefault;
        private System.Windows.Forms.Button BtnScale;
        private System.Windows.Forms.DataGridView GVFixtureParams;
        private System.Windows.Forms.TabPage TPFigure;
        private System.Windows.Forms.Button BtnFigureClear;
        private System.Windows.Forms.DataGridView GVFigure;
        private System.Windows.Forms.TabPage TPDebug;
        private System.Windows.Forms.Label LblUnityHWND;
        private System.Windows.Forms.TextBox TxtLog;
        private System.Windows.Forms.Panel PanelUnity;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_GenerateGCode;
        private System.Windows.Forms.ToolStripMenuItem changeGraphic1ToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog SelectExecDialog;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem setGraphicToolStripMenuItem;
        private System.Windows.Forms.TabPage TPMaterial;
        private System.Windows.Forms.Button BtnLoadMaterial;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem configToolStripMenuItem;
        private System.Windows.Forms.Button BtnSaveMaterial;
        private System.Windows.Forms.CheckBox CbxDebug;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_NewProject;
        private System.Windows.Forms.ToolStripMenuItem miImportFig;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem miExportFig;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.TextBox TxtGVFigureHint;
        private ToolTip ToolTip;
        private Label LblHowToGrid;
        private Label LblHowToGraphic;
        private Button BtnSendGCode2;
        private Button BtnSavePrj;
        private Button BtnLoadPRJ;
        private Button BtnComputeData;
        private Button BtnEditSelected;
        private Button BtnPMInput;
        private Label LblFixTotalLength;
        private Label LblCadTotalLength;
        private TabPage TPGCode;
        private CheckBox CbxGCodeUserEdit;
        private Button BtnSendGCode;
        private Button BtnGCodeOutput;
        private CheckBox CbxOpenOutputFile;
        private Button BtnGenerateGCode;
        private TextBox TxtGCode;
        private CheckBox CbxDirty;
        private CheckBox CbxGenGCode;
        private Label LblSelComLength;
        private Label LblSelCADLength;
        private TextBox TxtFindWord;
        private Button BtnGCodeSearch_D;
        private Button BtnGCodeSearch_U;
        private Button BtnExportFig;
        private Button BtnImportFig;
        private TabControl TabMaterial;
        private TabPage TPDesc;
        private DataGridView GVMaterial;
        private TabPage TPTableP;
        private TabPage TPTableM;
        private Button BtnImportMaterialFromCSV;
        private Button BtnGraphicToggle;
        private TextBox TxtGVFigureHint2;
        private CheckBox CbxGCodeHoseiComment;
        private DataGridView GVMatTblP;
        private DataGridView GVMatTblM;
        private Button BtnSaveAs;
        private TabPage TPMachine;
        private TextBox TxtMachineFTPPass;
        private Label label3;
        private TextBox TxtMachineFTPUser;
        private Label label2;
        private TextBox TxtMachineName;
        private Label label1;
        private TextBox TxtMachineIP;
        private TextBox TxtMachineEndCode;
        private TextBox TxtMachineStartCode;
        private Label label5;
        private TextBox TxtMachineFileName;
        private Label label7;
        private Label label6;
        private Label label8;
        private TextBox TxtMachineMinus;
        private Label label9;
        private TextBox TxtMachinePlus;
        private Label label10;
        private Label label12;
        private Label label11;
        private Button BtnExportMachine;
        private Button BtnImportMachine;
        private Label label13;
        private Label label14;
        private TextBox TxtMachineGCodeMemo;
        private Label label4;
        private TextBox TxtMachineSendFileName;
        private MaskedTextBox TxtMachineGCodeStyle;
        private MaskedTextBox TxtMachineFeedAMove;
        private MaskedTextBox TxtMachineFeedSpeedBase;
        private MaskedTextBox TxtMachineLoopCount;
        private TextBox TxtMachineTransScript;
        private Label label16;
        private MaskedTextBox TxtMachineTransMethod;
        private Label label15;
        private Label label17;
        private Button BtnPushPull;
        private Button BtnDefaultScriptSetting;
        private Label label19;
        private Label label18;
        private Button BtnNCExpSetting;
        private Button BtnIdxMemo;
        private CheckBox CbxLDisp;
        private CheckBox CbxRDisp;
    }
}
