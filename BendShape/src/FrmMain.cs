/*
 * Sets up the main window and the external graphics viewer that runs inside PanelUnity. The
 * constructor creates the viewer helper, a temp folder, the per-user registry key and an empty
 * project, and kills any leftover viewer process. FrmMain_Load then opens the server shared
 * memory, loads the initial project and shows each tab once. It binds the project to the controls
 * and launches the viewer. UnityApp_Start passes the run mode and the first figure file through
 * registry values, then arms TimerClientStart, whose Tick opens the client memory used for later
 * requests.
 */
using BendData;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BendShape
{
    // 座標（原点(   0,   0)
    //  上    ( 600,   0)
    //  下    (-600,   0)
    //  左    (   0, 900)
    //  右    (   0,-900)
    public partial class FrmMain : Form
    {
        private readonly int GVF_COL_ROW_INDEX  = 0;
        private readonly int GVF_COL_CAD_INDEX  = 1;
        private readonly int GVF_COL_EPOS       = 2;
        private readonly int GVF_COL_TAN_VEC    = 3;
        private readonly int GVF_COL_PIN_POS    = 4;
        private readonly int GVF_COL_CVEC       = 5;
        private readonly int GVF_COL_CPOS       = 6;
        private readonly int GVF_COL_ARC_DEG    = 7;
        private readonly int GVF_COL_CAD_RADIUS = 8;
        private readonly int GVF_COL_CAD_LENGTH = 9;
        private readonly int GVF_COL_FIX_RADIUS = 10;
        private readonly int GVF_COL_FIX_LENGTH = 11;
        private readonly int GVF_COL_CAL_RADIUS = 12;
        private readonly int GVF_COL_CAL_LENGTH = 13;
        private readonly int GVF_COL_FIX_BEND_ADD = 14;
        private readonly int GVF_COL_MEMO = 15;

        /// <summary>
        /// Supplies the file extensions, viewer executable name, document folder and data folder
        /// used by the dialogs and G-code paths.
        /// </summary>
        private readonly CBendFolder BendFolder = new CBendFolder();
        private readonly CBendDataConst BendDataConst = new CBendDataConst();
        /// <summary>
        /// Background colour for read-only grid columns, so they stand apart from the editable
        /// ones.
        /// </summary>
        private readonly System.Drawing.Color cReadOnly = System.Drawing.Color.PowderBlue;

        /// <summary>
        /// Shown as the tooltip of LblHowToGrid and again when that label is clicked;
        /// hint_HowToGraphic does the same for LblHowToGraphic.
        /// </summary>
        private readonly string hint_HowToGrid =
            "[上下左右] 移動" +   Environment.NewLine +
            "[F2] 編集開始" + Environment.NewLine +
            "[(編集中)ENTER] 入力決定" + Environment.NewLine +
            "[(編集中)ESC] 入力取りやめ" +   Environment.NewLine;
        private readonly string hint_HowToGraphic =
            "[マウス中ボタンでドラッグ] 画面全体を移動" + Environment.NewLine +
            "[マウスホイール操作] 拡大・縮小" + Environment.NewLine +
            "[マウス左ボタンで囲む] 選択";

        /// <summary>
        /// Name of the project that LoadProjectFile opens during FrmMain_Load.
        /// </summary>
        private readonly string DEBUG_INIT_PROJECT = @"";

        /// <summary>
        /// Holds "RELEASE" or "DEBUG". IsDebugMode compares against it, CbxDebug_CheckedChanged
        /// switches it, and UnityApp_Start writes it to the RUN_MODE registry value before each
        /// launch.
        /// </summary>
        string RUN_MODE = "RELEASE";

        private readonly CUnityHelper UnityHelper;
        private CBendProject Project;
        private string TempFolder;
        /// <summary>
        /// Memory the form serves: SV_Request polls it for requests sent by the viewer, such as
        /// SEL. It stays null when StartMemServer cannot open it.
        /// </summary>
        private IPC_SharedMem.IPC_ShMemServer ShMemServer;
        /// <summary>
        /// Memory the form writes requests into for the viewer. It is null until
        /// TimerClientStart_Tick opens it, and again during a restart.
        /// </summary>
        private IPC_SharedMem.IPC_ShMemClient ShMemClient;
        /// <summary>
        /// Selects which GVFigure correction column, radius or length, receives +/- steps and
        /// selected clearing; that column is highlighted yellow.
        /// </summary>
        private SegmentEditMode segmentEditMode;
        /// <summary>
        /// Path of the viewer executable. It starts as BendFolder.UnityAppFileName and is replaced
        /// by the Graphic1 registry value in MenuItem_ChangeGraphic_Click.
        /// </summary>
        private string CurrentUnityExec;
        /// <summary>
        /// Per-user key under CBendRegistry.AppSubKey, created if absent, that carries RUN_MODE,
        /// START_UNITY_FILE and Graphic1.
        /// </summary>
        private readonly Microsoft.Win32.RegistryKey AppRegKey;

        /// <summary>
        /// None is used when the column of the requested mode is hidden, so no column is targeted.
        /// </summary>
        private enum SegmentEditMode
        {
            Radius = 0,
            Length = 1,
            None = 2,
        }

        /// <summary>
        /// Lets SV_PrintDebug and CL_PrintDebug re-invoke themselves on the UI thread.
        /// </summary>
        private delegate void PrintDebugHandler(string s);

        #region フォーム初期化
        public FrmMain()
        {
            // Unityヘルパー初期化 (フォームの自動スケーリングで PanelUnity_Resize が呼ばれるので先に作る)
            UnityHelper = new CUnityHelper();

            InitializeComponent();

            // 一時フォルダの生成
            TempFolder = Functions.CreateAppTempFolder();
            CurrentUnityExec = BendFolder.UnityAppFileName();
            AppRegKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(CBendRegistry.AppSubKey);

            // プロジェクト初期化
            Project = new CBendProject();

            // 既存のBendShape.exe を終了
            UnityApp_Terminate();

            // Key hints for the figure tab. The listed keys are the ones FrmMain_KeyDown handles.
            TxtGVFigureHint.Text = "[F3]R修正/[F4]L修正\r\n[F5]前移動/[F6]後移動\r\n[F7]拡大/[F8]縮小\r\n[F9]クリア";
            TxtGVFigureHint2.Text = "[＋][－]修正値増減\r\n[+Shift]x10[+Ctrl]x100\r\n[+Shift+Ctrl]x1000";

        }

        /// <summary>
        /// Cancelling keeps the window open when the unsaved-changes prompt is cancelled. Otherwise
        /// QUIT is sent through shared memory before the viewer process is terminated.
        /// </summary>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (IsCancel_AskYesNoCancel_ForDirtySave())
            {
                e.Cancel = true;
                return;
            }
            UnityApp_Request("QUIT:");
            UnityHelper.TerminateUnityProcess();
        }
        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs only after closing is confirmed, so the temp folder holding DATA.TMP is removed
            // once the viewer has been told to quit.
            Functions.DeleteAppTempFolder(TempFolder);
        }
        private bool IsDebugMode()
        {
            return RUN_MODE == "DEBUG";
        }
        /// <summary>
        /// Kills every running process whose name equals the viewer executable's file name without
        /// extension, including ones not started by this window.
        /// </summary>
        private void UnityApp_Terminate()
        {
            System.Diagnostics.Process[] ps =
                System.Diagnostics.Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(CurrentUnityExec));
            foreach (System.Diagnostics.Process p in ps)
            {
                p.Kill();
            }
        }

        /// <summary>
        /// 形状データをファイル出力する。
        /// </summary>
        private string ExportFigureFileForUnity()
        {
            if (Project.Figure.Segments.Count > 0)
            {
                string fileName = System.IO.Path.Combine(TempFolder, "DATA.TMP");
                Project.Figure.CutLength = Project.FixtureParams.GetCutLength();
                Project.Figure.SaveToFile(fileName);

                return fileName;
            }
            return "";
        }
        /// <summary>
        ///  Unityで動作する形状処理プログラムの起動
        /// </summary>
        /// <param name="bRestart">再起動の場合はtrue</param>
        private void UnityApp_Start(bool bRestart = false)
        {
            // A restart first tears down the client memory and the viewer processes. If the client
            // was never opened, the restart returns without launching anything.
            if (bRestart)
            {
                // サーバ・クライアント間の共有メモリクローズ
                if (ShMemClient == null)
                    return;
                ShMemClient.Dispose();
                ShMemClient = null;

                try
                {
                    UnityHelper.TerminateUnityProcess();
                    UnityApp_Terminate();
                }
                catch (Exception)
                { }
                // Waits 500 ms after the kill before relaunching.
                System.Threading.Thread.Sleep(500);

            }

            // The registry values are written and flushed before Execute, so they are in place
            // when the new process starts.
            AppRegKey.SetValue("RUN_MODE", RUN_MODE);
            // Unity引き渡し用の形状ファイルを作成する
            string fn = ExportFigureFileForUnity();
            AppRegKey.SetValue("START_UNITY_FILE", fn);
            AppRegKey.Flush();

            // Unity実行
            IntPtr unityHwnd = UnityHelper.Execute(PanelUnity.Handle, CurrentUnityExec);
            // "X8" pads the handle to eight hex digits, so a handle of 6699 shows as "HWND:
            // 0x00001A2B".
            LblUnityHWND.Text = "Unity :" + CurrentUnityExec + "/HWND: 0x" + unityHwnd.ToString("X8");

            // A restart first tries to open the client memory after one second, a first start
            // after three; TimerClientStart_Tick then retries every second.
            TimerClientStart.Interval = bRestart ? 1000 : 3000;
            TimerClientStart.Enabled = true;
        }

        private void MenuItem_RestartGraphicTool_Click(object sender, EventArgs e)
        {
            UnityApp_Start(true);
        }


        #region CL_ サーバ側
        private void PrintDebug(string s)
        {
            TxtLog.AppendText(s + "\r\n");
        }
        /// <summary>
        /// Opens the memory the viewer writes its requests to. On failure the server is disposed
        /// and left null, so SV_Request does nothing.
        /// </summary>
        private void StartMemServer()
        {
            ShMemServer = new IPC_SharedMem.IPC_ShMemServer();
            if (ShMemServer.Open(IPC_SharedMem.ShMem_Name.DOTNET_MEM))
            {
                SV_PrintDebug("Open Server Memory = BEND_DOTNET");
            }
            else
            {
                SV_PrintDebug("Error Server Memory = BEND_DOTNET");
                ShMemServer.Dispose();
                ShMemServer = null;
            }
        }
        #endregion

        private void FrmMain_Load(object sender, EventArgs e)
        {
            KeyPreview = true;
            // Mono のグリッドはテンキーの +/- を離した時(KeyUp)にも編集を始めるので、KeyUp もフォームで止める。
            KeyUp += (o, e) => e.Handled = e.KeyCode == Keys.Add || e.KeyCode == Keys.Subtract;
            // The server memory is opened before the project loads, so SV_Request finds it once
            // polling runs.
            StartMemServer();
            LoadProjectFile(DEBUG_INIT_PROJECT);
            // 各タブを一度選択してから画面を設定し直す (MaterialEditForm_Shown と同じ)。
            // Mono ではタブの初回表示でグリッドの列が作り直され、それより前の設定は消える。
            // 素材のタブは、その親の TPMaterial が表示されている間に選択する。
            TabMain.SelectedTab = TPMaterial;
            // Each tab control is walked from its last tab down to index 0, so it ends on its
            // first tab. TabMaterial is walked while TPMaterial is still selected, then TabMain
            // finishes on TPFixture.
            foreach (TabControl tab in new[] { TabMaterial, TabMain })
                for (int i = tab.TabCount - 1; i >= 0; i--) tab.SelectedIndex = i;
            // Binds again after the tab walk, then launches the viewer with the loaded figure.
            ProjectToForm(true);
            UnityApp_Start(false);
            // Radius mode needs the grid bound and its columns generated;
            // GVFigure_SetSegmentEditMode does nothing before that.
            GVFigure_SetSegmentEditMode(SegmentEditMode.Radius);

            // 開発用タブはデバッグ時のみ表示
            if (!IsDebugMode())
            {
                // Removing the tab keeps TxtLog and CbxDebug alive, so PrintDebug still writes to
                // the hidden log.
                TabMain.TabPages.Remove(TPDebug);
            }
            SetToolTip();
        }
        #endregion フォーム初期化
    }
}
