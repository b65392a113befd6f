/*
 * Drives the material editor without showing it. It creates the handles, builds the grids with
 * InitGrid, loads a saved .mwb_mat, then edits worksheets and calls the Save, Insert and Delete
 * handlers directly. SavedMaterial makes each test's file by saving the shared test CSV in the
 * material format. The outcome is checked either by reloading the file with CBendMaterial or by
 * the text of the message box CloseMessageBox closed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BendData;
using MaterialEdit;
using unvell.ReoGrid;
using Xunit;
using static BendShape.Tests.BendDataTests;
using static BendShape.Tests.BendShapeTests;

namespace BendShape.Tests
{
    public class MaterialEditTests
    {
        static MaterialEditForm Open(string fn)
        {
            CBendRegistry.AppRegistry_SetDefault();
            var frm = new MaterialEditForm();
            frm.CreateControl();
            Priv.Call(frm, "InitGrid");
            Priv.Call(frm, "LoadFromFile", fn);
            return frm;
        }

        static string SavedMaterial(string name)
        {
            var fn = Temp(name);
            CBendMaterial.New_LoadFromCSV(WriteMaterialCsv(name + ".csv")).SaveToFile(fn);
            return fn;
        }

        [Fact]
        public void EditedCells_AreSavedSortedEmptiedRowsSkipped()
        {
            var fn = SavedMaterial("e.mwb_mat");
            using (var frm = Open(fn))
            {
                var plus = Priv.Get<Worksheet>(frm, "WsPlusData");
                // Table cells show four decimals.
                Assert.Equal("10.0000", plus.Cells[0, 0].Data);
                // The 10 mm row becomes 70. Its axis value −16 stays with it, so the sorted save
                // gives (50, −13), (70, −16).
                plus.Cells[0, 0].Data = "70";
                var view = Priv.Get<DataGridView>(plus, "View");   // 入力して消した行: 編集後のセルは "" や DBNull
                (view[0, 3].Value, view[1, 3].Value) = ("", DBNull.Value);
                var memo = Priv.Get<Worksheet>(frm, "WsMemo");
                (memo.Cells[1, 1].Data, memo.Cells[4, 1].Data) = ("T2", "");   // メモを消す
                // A null text means Save showed no message box.
                Assert.Null(CloseMessageBox(() => Priv.Call(frm, "BtnSave_Click", null, EventArgs.Empty)));
            }
            var m = CBendMaterial.New_LoadFromFile(fn);
            Assert.Equal(("T2", ""), (m.Desc.D_Title, m.Desc.D_Memo));
            Assert.Equal(new[] { 50.0, 70 }, m.Table_P.ConvertAll(r => r.Radius));
            Assert.Equal(new[] { -13.0, -16 }, m.Table_P.ConvertAll(r => r.AxisValue));
            // The emptied row 3 is skipped, so each table has two rows.
            Assert.Equal(2, m.Table_M.Count);
        }

        [Fact]
        public void BadCell_IsReportedAndNothingWritten()
        {
            var fn = SavedMaterial("bad.mwb_mat");
            var before = File.ReadAllText(fn);
            using (var frm = Open(fn))
            {
                Priv.Get<Worksheet>(frm, "WsMinusData").Cells[1, 1].Data = "abc";
                var msg = CloseMessageBox(() => Priv.Call(frm, "BtnSave_Click", null, EventArgs.Empty));
                // The bad cell is in row index 1, reported as the 1-based "2行目" of sheet
                // GridMinus.
                Assert.Contains("WS=GridMinus / 2行目", msg);
            }
            // The file is byte-for-byte unchanged, so a failed save writes nothing.
            Assert.Equal(before, File.ReadAllText(fn));
        }

        [Fact]
        public void Rows_InsertDeleteOnTablesRefusedOnMemo()
        {
            using (var frm = Open(SavedMaterial("r.mwb_mat")))
            {
                var tabs = Priv.Get<TabControl>(frm, "TabControl");
                // The memo sheet is selected at first, and both row commands are refused there.
                Assert.Equal("このシートでは無効です。", CloseMessageBox(() => Priv.Call(frm, "BtnInsert_Click", null, EventArgs.Empty)));
                Assert.Equal("このシートでは無効です。", CloseMessageBox(() => Priv.Call(frm, "BtnDelete_Click", null, EventArgs.Empty)));
                tabs.SelectedTab = Priv.Get<TabPage>(frm, "TabPlus");
                var plus = Priv.Get<Worksheet>(frm, "WsPlusData");
                int rows = plus.RowCount;
                Priv.Call(frm, "BtnInsert_Click", null, EventArgs.Empty);   // 現在のセル(0,0)の前に1行
                // The new row is empty (null) and the old first row moves to index 1.
                Assert.Equal((rows + 1, null, "10.0000"), (plus.RowCount, plus.Cells[0, 0].Data, plus.Cells[1, 0].Data));
                var view = Priv.Get<DataGridView>(plus, "View");
                view.CurrentCell = view[0, 0];   // 選択は元の行と共に下がる: 新しい行を選んで消す
                Priv.Call(frm, "BtnDelete_Click", null, EventArgs.Empty);
                // Deleting the inserted row restores the count and the first value.
                Assert.Equal((rows, "10.0000"), (plus.RowCount, plus.Cells[0, 0].Data));
            }
        }
    }
}
