/*
 * Exercises the main window and the project model by reflection. Tests build a project from
 * BendDataTests' MakeFigure and a material read from CSV. They put it into an FrmMain whose window
 * handles exist but whose Load never ran, then call its non-public handlers directly. Modal
 * dialogs and message boxes are answered by a WinForms timer polling Application.OpenForms, so
 * AnswerDialog or CloseMessageBox must be armed before the call that shows the box; otherwise that
 * call blocks. Tests that start the shared-memory server dispose it themselves, since several use
 * the same server name.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BendData;
using IPC_SharedMem;
using Xunit;
using static BendShape.Tests.BendDataTests;

namespace BendShape.Tests
{
    public class BendShapeTests
    {
        /// <summary>The main window with its handles made, without its Load (which starts the viewer).</summary>
        internal static FrmMain NewMainForm(CBendProject project = null)
        {
            CBendRegistry.AppRegistry_SetDefault();
            var frm = new FrmMain();
            // CreateControl makes the handles that grid selection and editing need without showing
            // the form, which is how Load stays unrun.
            frm.CreateControl();
            // Project is assigned by reflection, and ProjectToForm(true) then fills the grids from
            // it; without this step every grid stays empty.
            Priv.Set(frm, "Project", project ?? ProjectWithFigure());
            Priv.Call(frm, "ProjectToForm", true);
            // SegmentEditMode is a non-public nested enum, so its Radius member is parsed by name.
            // In this mode the Add key changes Radius_Fix, which PlusAndF9_ChangeTheModeColumnOnly
            // relies on.
            Priv.Call(frm, "GVFigure_SetSegmentEditMode", Enum.Parse(typeof(FrmMain).GetNestedType("SegmentEditMode", System.Reflection.BindingFlags.NonPublic), "Radius"));
            return frm;
        }

        internal static CBendProject ProjectWithFigure()
        {
            var p = new CBendProject();
            p.Figure = MakeFigure();
            p.Material = CBendMaterial.New_LoadFromCSV(WriteMaterialCsv("p.csv"));
            // Copies the material's description into the data source, which is where the Title
            // "T1" and Material "Steel" read back later come from.
            p.MaterialDataSource.GetFromMaterial(p.Material);
            return p;
        }

        [Fact]
        public void MainWindow_FirstLoad_GridsKeepTheirSetupAndTypedCellsStay()
        {
            var fn = Temp("first.mwb_prj");
            ProjectWithFigure().SaveToFile(fn);
            CBendRegistry.AppRegistry_SetDefault();
            using (var frm = new FrmMain())
            {
                // Show runs Load. The timer is armed first, so the box Load raises is closed and
                // Show returns.
                CloseMessageBox(frm.Show);   // テストホストの横にビューアはない
                // Goes through LoadProjectFile rather than setting Project, so the grid setup
                // checked below is the one a real first load produces.
                Priv.Call(frm, "LoadProjectFile", fn);
                Priv.Get<TabControl>(frm, "TabMain").SelectedTab = Priv.Get<TabPage>(frm, "TPFigure");
                var gv = Priv.Get<DataGridView>(frm, "GVFigure");
                // Column indexes are the form's own non-public members, read by name, so the test
                // follows them if the columns move.
                DataGridViewColumn Col(string name) => gv.Columns[Priv.Get<int>(frm, name)];
                Assert.Equal(("行", "FIX半径R", false), (Col("GVF_COL_ROW_INDEX").HeaderText, Col("GVF_COL_FIX_RADIUS").HeaderText, Col("GVF_COL_FIX_RADIUS").ReadOnly));
                Assert.False(Col("GVF_COL_EPOS").Visible);
                frm.Activate(); gv.Focus();   // Mono はセルの編集を始める時にもグリッドの Enter を起こす
                // Types into row 1's FIX bend-add cell through the editing control, as a user
                // would, rather than setting Value.
                gv.CurrentCell = gv[Col("GVF_COL_FIX_BEND_ADD").Index, 1];
                gv.BeginEdit(true);
                gv.EditingControl.Text = "0.2";
                gv.EndEdit();
                Assert.Equal(Col("GVF_COL_FIX_BEND_ADD").Index, gv.CurrentCell.ColumnIndex);
                // The text "0.2" must come back as a double 0.2, and the FIX radius in the same
                // row must still be the double 0.0, so both casts must succeed.
                Assert.Equal((0.2, 0.0), ((double)gv[Col("GVF_COL_FIX_BEND_ADD").Index, 1].Value, (double)gv[Col("GVF_COL_FIX_RADIUS").Index, 1].Value));
                Assert.False(Priv.Get<DataGridView>(frm, "GVFixtureParams").Columns[3].ReadOnly);
                Assert.False(Priv.Get<DataGridView>(frm, "GVMaterial").Columns[2].ReadOnly);
                Priv.Get<TabControl>(frm, "TabMain").SelectedTab = Priv.Get<TabPage>(frm, "TPMaterial");
                Priv.Get<TabControl>(frm, "TabMaterial").SelectedTab = Priv.Get<TabPage>(frm, "TPTableP");
                Assert.Equal("半径R mm", Priv.Get<DataGridView>(frm, "GVMatTblP").Columns[0].HeaderText);
                CloseMessageBox(frm.Close);
                // The server that Load started is disposed explicitly; the using block disposes
                // only the form.
                Priv.Get<IPC_ShMemServer>(frm, "ShMemServer").Dispose();
            }
        }

        [Fact]
        public void Project_SaveAndLoad_KeepsEverything()
        {
            var p = ProjectWithFigure();
            // A value other than the default, so the round trip proves the file carries it.
            p.FixtureParams.GetParam(CFixtureParams.DefLine.PEikaku).DVal = 7.5;
            p.Machine.MachineName = "M1";
            p.Machine.FeedSpeedBase = 1200;
            p.GCode = new[] { "G01 X1", "M30" };
            p.IsDirty = true;
            var fn = Temp("p.mwb_prj");
            p.SaveToFile(fn);
            // SaveToFile clears IsDirty, which was set to true just before.
            Assert.False(p.IsDirty);
            var back = CBendProject.New_FromFile(fn);
            Assert.Equal(fn, back.CurrentFilename);
            Assert.Equal(12, back.FixtureParams.FixtureList.Count);
            Assert.Equal(7.5, back.FixtureParams.GetValue(CFixtureParams.DefLine.PEikaku));
            Assert.True(p.Material.IsEqual(back.Material));
            // Title reaches the loaded file only through MaterialDataSource, which
            // ProjectWithFigure filled from the material.
            Assert.Equal("T1", back.MaterialDataSource.GetValue(CMaterialDataSource.DefLine.Title));
            Assert.Equal(("M1", 1200), (back.Machine.MachineName, back.Machine.FeedSpeedBase));
            Assert.Equal(p.GCode, back.GCode);
            Assert.Equal(4, back.Figure.Segments.Count);
            Assert.Equal(20, back.Figure.Segments[2].Radius_CAD, 4);
        }

        [Fact]
        public void Project_ImportsAndExports()
        {
            var p = new CBendProject();
            var src = ProjectWithFigure();
            src.Figure.SaveToFile(Temp("i.mwb_fig"));
            p.ImportFigure(Temp("i.mwb_fig"));
            Assert.Equal(4, p.Figure.Segments.Count);
            // Importing a figure marks the project dirty, even though it was never saved.
            Assert.True(p.IsDirty);

            p.ImportCSVMaterial(WriteMaterialCsv("i.csv"));
            Assert.Equal("Steel", p.MaterialDataSource.GetValue(CMaterialDataSource.DefLine.Material));
            p.ExportMaterial(Temp("i.mwb_mat"));
            p.ImportMaterial(Temp("i.mwb_mat"));
            // The data source records the bare file name, not the full temporary path.
            Assert.Equal("i.mwb_mat", p.MaterialDataSource.GetValue(CMaterialDataSource.DefLine.FileName));
            Assert.Equal(2, p.Material.Table_P.Count);

            p.Machine.StartCode = "G54";
            p.ExportMachine(Temp("i.mwb_mci"));
            // A fresh CMachineInfo, so StartCode "G54" can only come back from the exported file.
            p.Machine = new CMachineInfo();
            p.ImportMachine(Temp("i.mwb_mci"));
            Assert.Equal(("G54", "i.mwb_mci"), (p.Machine.StartCode, p.Machine.FileName));
        }

        [Fact]
        public void Compute_FillsCalColumnsAndTotals()
        {
            var p = ProjectWithFigure();
            p.FixtureParams.GetParam(CFixtureParams.DefLine.PEikaku).DVal = 10;   // R20 は鋭角(30以下)
            // Adds 1 to the FIX length of segment 3, which shows up in its Length_Computed of 21.
            p.Figure.Segments[3].Length_Fix = 1;
            using (var frm = NewMainForm(p))
            {
                Priv.Call(frm, "BtnComputeData_Click", null, EventArgs.Empty);
                Assert.Equal(18, p.Figure.Segments[2].Radius_Computed, 6);
                Assert.Equal(21, p.Figure.Segments[3].Length_Computed, 6);
                // The expected label is built with the same F2 format, so rounding matches the
                // form's text.
                Assert.Equal(string.Format("修正計算全長 = {0:F2}", 31 + Math.PI * 10), Priv.Get<Label>(frm, "LblFixTotalLength").Text);
            }
        }

        [Fact]
        public void SelectionKeys_MoveScaleAndStartAtRowZero()
        {
            using (var frm = NewMainForm())
            {
                var gv = Priv.Get<DataGridView>(frm, "GVFigure");
                var tabs = Priv.Get<TabControl>(frm, "TabMain");
                tabs.SelectedTab = Priv.Get<TabPage>(frm, "TPFigure");
                // Selected row indexes in ascending order, joined by commas, e.g. "0,1".
                string Sel() => string.Join(",", gv.Rows.Cast<DataGridViewRow>().Where(r => r.Selected).Select(r => r.Index));
                void Key(Keys k) => Priv.Call(frm, "FrmMain_KeyDown", frm, new KeyEventArgs(k));

                // Selects rows 0 to 1. The scroll check below shows this leaves the first
                // displayed row at 0.
                Priv.Call(frm, "GVFigure_SetSelection", 0, 1, false);
                Assert.Equal("0,1", Sel());
                Assert.Equal(0, gv.FirstDisplayedScrollingRowIndex);
                // Traced on rows 0,1: F5 shifts the selection down to 1,2 and F6 back up to 0,1.
                // F7 extends it by one row to 0,1,2, and F8 drops a row at each end, leaving 1.
                Key(Keys.F5);
                Assert.Equal("1,2", Sel());
                Key(Keys.F6);
                Assert.Equal("0,1", Sel());
                Key(Keys.F7);
                Assert.Equal("0,1,2", Sel());
                Key(Keys.F8);
                Assert.Equal("1", Sel());
                Priv.Call(frm, "GVFigure_CellDoubleClick", gv, new DataGridViewCellEventArgs(0, 2));
                Assert.Equal("2,3", Sel());   // CAD番号 1 の連続
            }
        }

        [Fact]
        public void PlusAndF9_ChangeTheModeColumnOnly()
        {
            var p = ProjectWithFigure();
            using (var frm = NewMainForm(p))
            {
                var gv = Priv.Get<DataGridView>(frm, "GVFigure");
                Priv.Get<TabControl>(frm, "TabMain").SelectedTab = Priv.Get<TabPage>(frm, "TPFigure");
                void Key(Keys k) => Priv.Call(frm, "FrmMain_KeyDown", frm, new KeyEventArgs(k));
                Priv.Call(frm, "GVFigure_SetSelection", 2, 3, false);
                // Add on rows 2 and 3 adds 0.001 to their Radius_Fix only; rows 0 and 1 stay 0.
                Key(Keys.Add);
                Assert.Equal(new[] { 0, 0, 0.001, 0.001 }, p.Figure.Segments.Select(x => Math.Round(x.Radius_Fix, 6)));
                // R列を隠すと編集モードなし: 行番号の列は変わらない
                Priv.Get<CheckBox>(frm, "CbxRDisp").Checked = false;
                Key(Keys.Add);
                // F9 opens a confirmation; the timer answers it Yes by setting DialogResult, which
                // closes the modal form.
                using (AnswerDialog<Form>(f => f.DialogResult = DialogResult.Yes))
                    Key(Keys.F9);
                Assert.Equal("0,1,2,3", string.Join(",", gv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value)));
                // Neither the second Add nor F9 changed segment 3, so its radius is still the
                // 0.001 from the first Add.
                Assert.Equal(0.001, p.Figure.Segments[3].Radius_Fix, 6);
            }
        }

        /// <summary>Answers the next modal dialog of type T from the message loop.</summary>
        internal static Timer AnswerDialog<T>(Action<T> answer) where T : Form
        {
            // The 100 ms timer ticks on the UI message loop, so it fires while the modal dialog's
            // own loop runs and the test is blocked in the call that opened it.
            var t = new Timer { Interval = 100 };
            t.Tick += (o, e) =>
            {
                // With T = Form this is the most recently opened form of any kind; the Visible
                // test skips one that is created but not yet shown.
                var dlg = Application.OpenForms.OfType<T>().LastOrDefault();
                if (dlg == null || !dlg.Visible) return;
                // Stops before answering, so a dialog opened by the answer itself is not answered
                // too.
                t.Stop();
                answer(dlg);
            };
            t.Start();
            // Returned for a using block, whose Dispose stops the timer if no dialog ever
            // appeared.
            return t;
        }

        /// <summary>Closes the next message box and returns its text.</summary>
        internal static string CloseMessageBox(Action action)
        {
            // Stays null when no box appears, which callers assert to mean "no message".
            string text = null;
            // The box's text is read from its non-public msgbox_text field before the box is
            // closed.
            using (AnswerDialog<Form>(f => { text = Priv.Get<string>(f, "msgbox_text"); f.Close(); }))
                action();
            return text;
        }

        [Fact]
        public void EditSelected_AppliesTargetOrAdditionToSameCadRows()
        {
            var p = ProjectWithFigure();
            using (var frm = NewMainForm(p))
            {
                // Only row 2 is selected. RbSameCADIndex widens the edit to rows 2 and 3, which
                // share its CAD number.
                Priv.Call(frm, "GVFigure_SetSelection", 2, 2, false);
                // Armed before the click, because the dialog is modal and the click blocks until
                // it closes.
                AnswerDialog<FrmEditSelected>(dlg =>
                {
                    Priv.Get<RadioButton>(dlg, "RbSameCADIndex").Checked = true;
                    Priv.Get<CheckBox>(dlg, "CbxFixR").Checked = true;
                    Priv.Get<NumericUpDown>(dlg, "NumR").Value = 22;
                    Priv.Get<CheckBox>(dlg, "CbxFixL").Checked = true;
                    Priv.Get<CheckBox>(dlg, "CbxAddL").Checked = true;
                    Priv.Get<NumericUpDown>(dlg, "NumL").Value = 0.5m;
                    Priv.Get<Button>(dlg, "BtnOK").PerformClick();
                });
                Priv.Call(frm, "BtnEditSelected_Click", null, EventArgs.Empty);
                var s = p.Figure.Segments;
                // Row 2 has Radius_CAD 20 (as the save test shows), so target 22 gives 22 − 20 =
                // 2. Row 3 gets 22, its CAD radius being 0. CbxAddL adds 0.5 to each row's
                // Length_Fix instead of setting a target.
                Assert.Equal(new[] { 0.0, 0, 2, 22 }, s.Select(x => Math.Round(x.Radius_Fix, 6)));   // 目標 22 - CAD
                Assert.Equal(new[] { 0, 0, 0.5, 0.5 }, s.Select(x => x.Length_Fix));
                Assert.True(p.IsDirty);
            }
        }

        [Fact]
        public void ViewerSel_SelectsRowsAndIsAnswered()
        {
            using (var frm = NewMainForm())
            using (var cli = new IPC_ShMemClient())
            {
                // Load never ran, so the server is started by hand.
                Priv.Call(frm, "StartMemServer");
                Assert.True(cli.Open("BEND_DOTNET"));
                cli.SetReq("SEL:1,2");
                // SV_Request handles the pending request at once instead of waiting for the
                // server's polling.
                Priv.Call(frm, "SV_Request");
                Assert.True(cli.IsArrivedNewAns());
                cli.GetAns(out int id, out string ans);
                Assert.Equal((1, "ACK:SEL:OK"), (id, ans));
                var gv = Priv.Get<DataGridView>(frm, "GVFigure");
                // "SEL:1,2" selects exactly rows 1 and 2.
                Assert.True(gv.Rows[1].Selected && gv.Rows[2].Selected && !gv.Rows[3].Selected);
                cli.SetReq("PING:");
                Priv.Call(frm, "SV_Request");
                cli.GetAns(out id, out ans);
                Assert.Equal("NAK:PING:Invalid Command.", ans);
                Priv.Get<IPC_ShMemServer>(frm, "ShMemServer").Dispose();
            }
        }
    }
}
