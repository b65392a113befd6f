/*
 * Holds the working logic behind the main window. It binds the figure segments, fixture
 * parameters, material tables and machine settings to the grids and boxes, and copies them back
 * with FormToProject before computing, saving, exporting or generating G-code. GVFigure keeps one
 * contiguous block of selected rows that keys, double-clicks and the viewer's SEL requests move,
 * grow or shrink; user changes are reported back as SEL:start,end. TimerServerPolling answers
 * viewer requests and TimerSelection reports selections. Project.IsDirty and NeedGenerateGCode
 * record unsaved edits and stale G-code, gated by UI_ProjectDataChangedDetect during loading.
 */
using BendData;
using IPC_SharedMem;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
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
        /// <summary>
        /// False while LoadProjectFile fills the controls and until FrmMain_Shown, so change events
        /// raised by filling the controls from code do not mark the project dirty.
        /// </summary>
        bool UI_ProjectDataChangedDetect = false;

        #region GVFigure関連
        private void SetAppearance_GVFigure()
        {

            // Local shorthand that binds the grid argument to GVFigure.
            void SetColumn(int index, string headerText, bool readOnly, DataGridViewContentAlignment alignment,
                int width, Color? backColor = null, string format = "")
            {
                SetGridViewColumn(GVFigure, index, headerText, readOnly, alignment, width, backColor, format);
            }

            GVFigure.DataSource = null;
            // Setting null first makes the grid regenerate its columns, even when the same list
            // object is bound again.
            GVFigure.DataSource = Project.Figure.Segments;
            GVFigure.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Cells open an editor only on F2, so typed keys such as +/- go to FrmMain_KeyDown
            // instead of into a cell.
            GVFigure.EditMode = DataGridViewEditMode.EditOnF2;

            // Column widths in pixels: narrow for indices, wide for vector text, medium for
            // numbers and widest for the memo.
            int WIDTH_00 = 80;
            int WIDTH_01 = 280;
            int WIDTH_02 = 130;
            int WIDTH_WIDE = 300;
            // 行,CADの#,EPos,TanVec,PinPos,CVec,CPos,弧
            // CADの半径,CADの長さ,FIXの半径,FIXの長さ,CALの半径,CALの長さ
            // FIXのAdd,memo

            // 行 
            SetColumn(GVF_COL_ROW_INDEX, "行", true, DataGridViewContentAlignment.MiddleRight,
                WIDTH_00, cReadOnly);
            // CAD ID
            SetColumn(GVF_COL_CAD_INDEX, "Cad#", true, DataGridViewContentAlignment.MiddleRight,
                WIDTH_00, cReadOnly);
            // epos
            SetColumn(GVF_COL_EPOS, "EPos", true, DataGridViewContentAlignment.MiddleLeft,
                WIDTH_01, cReadOnly);
            // tangent
            SetColumn(GVF_COL_TAN_VEC, "TanVec", true, DataGridViewContentAlignment.MiddleLeft,
                WIDTH_01, cReadOnly);
            // ピン中心へのベクトル
            SetColumn(GVF_COL_PIN_POS, "PinPos", true, DataGridViewContentAlignment.MiddleLeft,
                WIDTH_01, cReadOnly);
            // CAD：中心方向のベクトル
            SetColumn(GVF_COL_CVEC, "CVec", true, DataGridViewContentAlignment.MiddleLeft,
                WIDTH_01, cReadOnly);
            // CAD：中心距離
            SetColumn(GVF_COL_CPOS, "CPos", true, DataGridViewContentAlignment.MiddleLeft,
                WIDTH_01, cReadOnly);
            // CAD：弧割り（度）
            SetColumn(GVF_COL_ARC_DEG, "弧度", true, DataGridViewContentAlignment.MiddleRight,
                WIDTH_02, cReadOnly, "N3");
            // CAD：半径
            SetColumn(GVF_COL_CAD_RADIUS, "CAD半径", true, DataGridViewContentAlignment.MiddleRight,
                WIDTH_02, cReadOnly, "N3");
            // CAD：長さ
            SetColumn(GVF_COL_CAD_LENGTH, "CAD長さ", true, DataGridViewContentAlignment.MiddleRight,
                WIDTH_02, cReadOnly, "N3");
            // 修正適用：半径
            SetColumn(GVF_COL_FIX_RADIUS, "FIX半径R", false, DataGridViewContentAlignment.MiddleRight,
                WIDTH_02, null, "N3");
            // 修正適用：長さ
            SetColumn(GVF_COL_FIX_LENGTH, "FIX長さL", false, DataGridViewContentAlignment.MiddleRight,
                WIDTH_02, null, "N3");
            // 修正適用前の計算上：半径
            SetColumn(GVF_COL_CAL_RADIUS, "CAL半径", true, DataGridViewContentAlignment.MiddleRight,
                WIDTH_02, cReadOnly, "N3");
            // 修正適用前の計算上の：長さ
            SetColumn(GVF_COL_CAL_LENGTH, "CAL長さ", true, DataGridViewContentAlignment.MiddleRight,
                WIDTH_02, cReadOnly, "N3");
            // fix a軸加算値
            SetColumn(GVF_COL_FIX_BEND_ADD, "A軸加算値", false, DataGridViewContentAlignment.MiddleRight,
                WIDTH_02, null, "N3");
            // メモ INPUT
            SetColumn(GVF_COL_MEMO, "メモ", false, DataGridViewContentAlignment.MiddleLeft,
                WIDTH_WIDE);


            if (!IsDebugMode())
            {
                // Outside debug mode the five vector columns and the arc-angle column are hidden.
                // They stay bound, so no column index shifts.
                int[] geometryColumns = { GVF_COL_EPOS, GVF_COL_TAN_VEC, GVF_COL_PIN_POS, GVF_COL_CVEC, GVF_COL_CPOS, GVF_COL_ARC_DEG };

                foreach (int i in geometryColumns)
                {
                    GVFigure.Columns[i].Visible = false;
                }
            }

            // Replaces the grid font with a 16-point font of the same family.
            GVFigure.Font = new System.Drawing.Font(GVFigure.Font.Name, 16f);

        }

        /// <summary>
        /// Imports only a file with the figure extension; any other choice is ignored without a
        /// message. After import the grids are rebound, and the new figure goes to the viewer as
        /// DATA.TMP through a LOAD request.
        /// </summary>
        private void GUI_ImportFig(object sender, EventArgs e)
        {
            SetFileDialog(OpenFileDialog, "形状ファイルを開く", BendFolder.ExtFigure());
            if (OpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                string sfn = OpenFileDialog.FileName;
                if (IsFigureFile(sfn))
                {
                    Project.ImportFigure(sfn);
                    ProjectToForm(true);
                    ExportFigure_And_RequestUnity();
                }
            }
        }

        /// <summary>
        /// Saves Project.Figure to the chosen file. The figure grid writes straight into the bound
        /// segment objects, so grid edits are included.
        /// </summary>
        private void GUI_ExportFig(object sender, EventArgs e)
        {
            SetFileDialog(SaveFileDialog, "形状ファイルを保存", BendFolder.ExtFigure());
            if (SaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                Project.Figure.SaveToFile(SaveFileDialog.FileName);
            }
        }
        /// <summary>
        ///  GridView_Figure関連で計算実施
        /// </summary>
        private void BtnComputeData_Click(object sender, EventArgs e)
        {
            // IsDirty is saved and restored around FormToProject, so pressing recompute alone does
            // not leave the project marked changed.
            bool bIsDirty = Project.IsDirty;
            FormToProject();
            Project.IsDirty = bIsDirty;

            // Compute_End runs in the finally block, so the bracket is closed even when a step
            // throws.
            Project.Figure.Compute_Begin();

            try
            {
                CBendAdjustParam param = new CBendAdjustParam();
                // The fixture values become the adjust parameter read by the radius step, which
                // must run before the R/L step.
                Project.FixtureParams.ToBendAdjust(param);
                // 半径修正計算
                Project.Figure.Compute_Radius_ByAdjustParam(param);
                // R,L修正計算
                Project.Figure.Compute_With_RL_Fix();

                // CADの全長
                LblCadTotalLength.Text = string.Format("CAD全長 = {0:F2}", Project.Figure.CalcTotalLength());
                // 修正計算値上の全長
                LblFixTotalLength.Text = string.Format("修正計算全長 = {0:F2}", Project.Figure.CalcTotalLength_Computed());

                // Repaints the bound rows so the recomputed columns show their new values.
                GVFigure.Invalidate();
            }
            finally
            {
                Project.Figure.Compute_End();
            }
        }

        /// <summary>
        /// tabFig で選択されている セグメントを異なった方法で修正する
        /// </summary>
        private void BtnEditSelected_Click(object sender, EventArgs e)
        {
            // Applies the dialog's choices to rows picked by one of three rules, then recomputes
            // through BtnComputeData_Click. With no selected row, only a message is shown.
            if (isRowSelected())
            {
                FrmEditSelected dlg = new FrmEditSelected(Project.Material);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Both flags are set once the dialog is confirmed, before any row is changed.
                    Project.IsDirty = true;
                    NeedGenerateGCode = true;
                    CEditSelectedData data = dlg.Data;

                    // SelectedRow edits exactly the rows that are selected.
                    if (data.SelectionMode == CSelectionMode.SelectedRow)
                    {
                        // 選択された部分を修正          
                        for (int row = 0; row < GVFigure.Rows.Count; row++)
                        {
                            if (GVFigure.Rows[row].Selected)
                            {
                                updateFixValue(row, data);
                            }
                        }
                    }
                    else if (data.SelectionMode == CSelectionMode.SameCADIndex)
                    {
                        // 選択された部分のCAD Indexを抽出
                        List<int> li = new List<int>();
                        // Collects the CAD index of each selected row; duplicates do no harm,
                        // because only Contains is used.
                        for (int row = 0; row < GVFigure.Rows.Count; row++)
                        {
                            if (GVFigure.Rows[row].Selected)
                            {
                                CCurveSegment curve = GVFigure.Rows[row].DataBoundItem as CCurveSegment;

                                li.Add(curve.IdxCad);
                            }
                        }

                        // 選択された部分と同じCAD Index のものを修正
                        for (int row = 0; row < GVFigure.Rows.Count; row++)
                        {
                            // Every row whose segment shares one of those CAD indices is edited,
                            // whether selected or not. Selecting one row of CAD 4 edits all rows
                            // of CAD 4.
                            CCurveSegment curve = GVFigure.Rows[row].DataBoundItem as CCurveSegment;

                            if (li.Contains(curve.IdxCad))
                            {
                                updateFixValue(row, data);
                            }
                        }
                    }
                    else if (data.SelectionMode == CSelectionMode.SameRadius)
                    {
                        // 選択された部分の半径値の値を抽出
                        double rad = 0;
                        // Only the first selected row's CAD radius serves as the reference.
                        for (int row = 0; row < GVFigure.Rows.Count; row++)
                        {
                            if (GVFigure.Rows[row].Selected)
                            {
                                CCurveSegment curve = GVFigure.Rows[row].DataBoundItem as CCurveSegment;
                                rad = curve.Radius_CAD;
                                break;
                            }
                        }
                        // 選択された部分と同じ半径のものを修正
                        if (rad != 0)
                        {
                            // A reference radius of 0 skips the edit. Otherwise every row within 1
                            // of it, inclusive, is edited: a reference of 50 matches 49 through
                            // 51.
                            for (int row = 0; row < GVFigure.Rows.Count; row++)
                            {
                                CCurveSegment curve = GVFigure.Rows[row].DataBoundItem as CCurveSegment;

                                if (curve.Radius_CAD >= (rad - 1) && curve.Radius_CAD <= (rad + 1))
                                {
                                    updateFixValue(row, data);
                                }
                            }
                        }
                    }

                    // Recomputes with the new offsets, passing the same sender and arguments on.
                    BtnComputeData_Click(sender, e);
                }

            }
            else
            {
                MessageBox.Show("選択がありません。");
            }

            bool isRowSelected()
            {
                for (int row = 0; row < GVFigure.Rows.Count; row++)
                {
                    if (GVFigure.Rows[row].Selected)
                        return true;
                }
                return false;
            }

            // Stores offsets from the CAD value. With the Add option the dialog value is the
            // offset itself. Otherwise it is an absolute target turned into an offset: target R 52
            // on CAD radius 50 stores Radius_Fix 2. Bend_Add is always replaced by the dialog
            // value, not added to.
            void updateFixValue(int row, CEditSelectedData dialogData)
            {
                CCurveSegment curve = GVFigure.Rows[row].DataBoundItem as CCurveSegment;
                if (dialogData.IsFixR)
                {
                    if (dialogData.IsAddR)
                    {
                        curve.Radius_Fix = dialogData.RValue;
                    }
                    else
                    {
                        curve.Radius_Fix = dialogData.RValue - curve.Radius_CAD;
                    }
                    // Repaints only this row.
                    GVFigure.InvalidateRow(row);
                }
                if (dialogData.IsFixL)
                {
                    if (dialogData.IsAddL)
                    {
                        curve.Length_Fix = dialogData.LValue;
                    }
                    else
                    {
                        curve.Length_Fix = dialogData.LValue - curve.Length_CAD;
                    }
                    GVFigure.InvalidateRow(row);
                }
                if (dialogData.IsFixAddA)
                {
                    curve.Bend_Add = dialogData.AddAValue;
                }
            }
        }

        /// <summary>
        /// After confirmation, writes "CAD=n" into the memo of the first row of each run of equal
        /// CAD index, overwriting it; later rows of the run keep theirs. For CAD indices 1,1,2,2,1
        /// the memos change in rows 0, 2 and 4.
        /// </summary>
        private void BtnIdxMemo_Click(object sender, EventArgs e)
        {
            // 警告
            if (MessageBox.Show("形状修正：メモに CAD番号の先頭を記入（上書き）します。よろしいですか？", "確認",
                 MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }


            Project.IsDirty = true;

            DataGridView gv = GVFigure;

            string val = "";
            for (int row = 0; row < GVFigure.Rows.Count; row++)
            {
                // Compares the cell text, so runs are found by the displayed value.
                string cur = gv[GVF_COL_CAD_INDEX, row].Value.ToString();
                if (val != cur)
                {
                    gv[GVF_COL_MEMO, row].Value = "CAD=" + cur.ToString();
                    val = cur;
                }
            }
        }
        /// <summary>
        /// Zeroes correction values after confirmation. With bAllClear it clears the radius, length
        /// and A-axis columns of every row. Otherwise it clears only the current edit mode's column
        /// in the selected rows. The writes reach the bound segments, and the figure is recomputed
        /// at the end.
        /// </summary>
        private void ClearGVFigureEdit(bool bAllClear = false)
        {

            string sTarget = "選択された";
            if (bAllClear) sTarget = "全体の";

            // 警告
            if (MessageBox.Show("形状修正：" + sTarget + "修正値をゼロにします。よろしいですか？", "確認",
                 MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }

            Project.IsDirty = true;
            NeedGenerateGCode = true;

            DataGridView gv = GVFigure;
            int col = 0;
            if (bAllClear)
            {
                for (int row = 0; row < GVFigure.Rows.Count; row++)
                {
                    // Writing the cell pushes 0 into the bound segment and raises
                    // CellValueChanged.
                    gv[GVF_COL_FIX_RADIUS, row].Value = 0;
                    gv[GVF_COL_FIX_LENGTH, row].Value = 0;
                    gv[GVF_COL_FIX_BEND_ADD, row].Value = 0;
                }
            }
            else
            {
                DataGridViewSelectedRowCollection rows = GVFigure.SelectedRows;
                if (rows != null)
                {
                    // col keeps its start value only in None mode, which returns before any write.
                    if (segmentEditMode == SegmentEditMode.Radius)
                        col = GVF_COL_FIX_RADIUS;
                    if (segmentEditMode == SegmentEditMode.Length)
                        col = GVF_COL_FIX_LENGTH;
                    // 編集モードなし(R/L列非表示)ではゼロにする列がない
                    if (segmentEditMode == SegmentEditMode.None)
                        return;
                    for (int i = 0; i < rows.Count; i++)
                    {
                        int row = rows[i].Index;
                        gv[col, row].Value = 0;
                    }
                }
            }

            // Passes null sender and arguments, which BtnComputeData_Click does not use.
            BtnComputeData_Click(null, null);
        }


        private void BtnFigureClear_Click(object sender, EventArgs e)
        {
            ClearGVFigureEdit(true);
        }

        /// <summary>
        /// Double-clicking any column left of the FIX radius column selects the run of adjacent
        /// rows sharing the clicked row's CAD index and reports it to the viewer. With CAD indices
        /// 1,2,2,2,3, double-clicking row 2 walks up to row 1 and down to row 3, so rows 1 to 3 are
        /// selected.
        /// </summary>
        private void GVFigure_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // 横方向のデータで編集出来る場所をダブルクリックした場合
            if (e.RowIndex >= 0 && e.ColumnIndex < GVF_COL_FIX_RADIUS)
            {
                int rowStart = e.RowIndex;
                int rowEnd = e.RowIndex;
                string selIdx = GVFigure[GVF_COL_CAD_INDEX, e.RowIndex].Value.ToString();
                // Each walk stops at the first row with a different CAD index, so only adjacent
                // rows count.
                for (int row = e.RowIndex; row >= 0; row--)
                {
                    if (GVFigure[GVF_COL_CAD_INDEX, row].Value.ToString() == selIdx)
                    {
                        rowStart = row;
                    }
                    else
                    {
                        break;
                    }
                }
                for (int row = e.RowIndex; row < GVFigure.RowCount; row++)
                {
                    if (GVFigure[GVF_COL_CAD_INDEX, row].Value.ToString() == selIdx)
                    {
                        rowEnd = row;
                    }
                    else
                    {
                        break;
                    }
                }

                GVFigure_SetSelection(rowStart, rowEnd, true);
            }
        }

        /// <summary>
        /// Moving the current cell into a FIX column switches the edit mode to match. The mode
        /// checks also stop a loop, because GVFigure_SetSegmentEditMode moves the current cell
        /// itself.
        /// </summary>
        private void GVFigure_CurrentCellChanged(object sender, EventArgs e)
        {
            DataGridViewCell currentCell = GVFigure.CurrentCell;
            // カレントセルを半径に変更した場合
            if (currentCell != null)
            {
                if (currentCell.ColumnIndex == GVF_COL_FIX_RADIUS &&
                    segmentEditMode != SegmentEditMode.Radius)
                {
                    GVFigure_SetSegmentEditMode(
                        SegmentEditMode.Radius);
                }
                if (currentCell.ColumnIndex == GVF_COL_FIX_LENGTH &&
                    segmentEditMode != SegmentEditMode.Length)
                {
                    GVFigure_SetSegmentEditMode(
                        SegmentEditMode.Length);
                }
            }
        }

        /// <summary>
        /// Re-applies the yellow marking on entry; Leave turns it white. The mode and the current
        /// cell are kept (Mono raises Enter before a click is hit-tested and when an editor opens or closes).
        /// </summary>
        private void GVFigure_Enter(object sender, EventArgs e)
        {
            // Nothing can be coloured before the columns exist.
            if (GVFigure.Columns.Count == 0) return;
            GVFigure.EnableHeadersVisualStyles = false;
            SetGVFigureColumnColor(GVF_COL_FIX_RADIUS, segmentEditMode == SegmentEditMode.Radius ? Color.Yellow : Color.White);
            SetGVFigureColumnColor(GVF_COL_FIX_LENGTH, segmentEditMode == SegmentEditMode.Length ? Color.Yellow : Color.White);
        }

        /// <summary>
        /// Both FIX columns turn white while the grid lacks focus; segmentEditMode is kept so
        /// GVFigure_Enter can restore the highlight.
        /// </summary>
        private void GVFigure_Leave(object sender, EventArgs e)
        {
            SetGVFigureColumnColor(GVF_COL_FIX_RADIUS, Color.White);
            SetGVFigureColumnColor(GVF_COL_FIX_LENGTH, Color.White);
        }

        /// <summary>
        /// Set while GVFigure_SetSelection changes the selection, so the SelectionChanged events it
        /// raises do not arm TimerSelection a second time.
        /// </summary>
        bool __GVFigure_SetSelection = false;

        /// <summary>
        /// Selection changes not made through GVFigure_SetSelection defer the viewer notification
        /// to TimerSelection, at a 300 ms interval, instead of sending one per event.
        /// </summary>
        private void GVFigure_SelectionChanged(object sender, EventArgs e)
        {
            if (__GVFigure_SetSelection)
                return;
            TimerSelection.Interval = 300;
            TimerSelection.Enabled = true;
        }

        /// <summary>
        /// Makes the requested column of a row current. If that column is hidden, it falls back to
        /// the FIX radius column, then the FIX length column, then the row-number column, because a
        /// DataGridView cannot make a hidden cell current.
        /// </summary>
        private void GVFigure_SetCurrentCell(int col, int row)
        {
            if (GVFigure[col, row].Visible)
            {
                GVFigure.CurrentCell = GVFigure[col, row];
            }
            else
            {
                if (GVFigure[GVF_COL_FIX_RADIUS, row].Visible)
                {
                    GVFigure.CurrentCell = GVFigure[GVF_COL_FIX_RADIUS, row];
                }
                else
                {
                    if (GVFigure[GVF_COL_FIX_LENGTH, row].Visible)
                    {
                        GVFigure.CurrentCell = GVFigure[GVF_COL_FIX_LENGTH, row];
                    }
                    else
                    {
                        GVFigure.CurrentCell = GVFigure[GVF_COL_ROW_INDEX, row];
                    }
                }
            }
        }
        /// <summary>
        /// GVFigure の 部分選択を行う
        /// </summary>
        /// <param name="startIdx">開始row(-1の時はGUI連動なしと解釈)</param>
        /// <param name="endIdx">終点row(-1の時はGUI連動なしと解釈)</param>
        /// <param name="CallbackUnityTimer">ビューワ側へ伝達</param>
        private void GVFigure_SetSelection(int startIdx, int endIdx, bool CallbackUnityTimer = false)
        {
            // Raised before ClearSelection, which itself raises SelectionChanged.
            __GVFigure_SetSelection = true;

            GVFigure.ClearSelection();

            // A negative start, or an end past the last row, leaves nothing selected and the
            // length labels unchanged.
            if (startIdx >= 0 && endIdx < GVFigure.RowCount)
            {
                GVFigure_SetCurrentCell(GVF_COL_FIX_RADIUS, startIdx);

                // Keeps two rows above the selection in view. For example, startIdx 10 scrolls so
                // that row 8 is at the top; the lowest row index is 0.
                GVFigure.FirstDisplayedScrollingRowIndex = Math.Max(0, startIdx - 2);

                // Pauses redrawing while rows are selected one by one, so the grid repaints once
                // in EndControlUpdate.
                BeginControlUpdate(GVFigure);
                {
                    // Checks the range again against the segment list the grid is bound to.
                    if (startIdx >= 0 && endIdx < Project.Figure.Segments.Count)
                    {
                        for (int i = startIdx; i <= endIdx; i++)
                        {
                            GVFigure.Rows[i].Selected = true;
                        }
                    }
                }
                EndControlUpdate(GVFigure);

                GVFigure_SelectionUpdated(startIdx, endIdx);
            }

            __GVFigure_SetSelection = false;

            // Only callers that want the viewer told pass true. SV_Command does not, so a
            // selection sent by the viewer is not echoed back.
            if (CallbackUnityTimer)
            {
                TimerSelection.Enabled = true;
            }


        }
        /// <summary>
        /// 選択された長さの更新
        /// </summary>
        private void GVFigure_SelectionUpdated(int startIdx, int endIdx)
        {
            // Sums CAD and computed lengths over the inclusive range: rows with CAD lengths 10 and
            // 20.5 show 30.500. Callers must pass indices inside the segment list.
            double total_cad = 0;
            double total_cal = 0;

            for (int i = startIdx; i <= endIdx; i++)
            {
                CCurveSegment curve = Project.Figure.Segments[i];

                total_cad += curve.Length_CAD;
                total_cal += curve.Length_Computed;
            }

            LblSelCADLength.Text = string.Format("CAD 選択長 ={0:F3}", total_cad);
            LblSelComLength.Text = string.Format("修正 選択長 ={0:F3}", total_cal);
        }

        // 前送り／後送り
        private void GVFigure_MoveSelection(bool bForward)
        {
            // Works on the first contiguous block of selected rows and returns when nothing is
            // selected.
            GVFigure_RowSelectionIndex(out int startIdx, out int endIdx);
            if (startIdx == -1) return;

            // Forward shifts both ends down one row, with the end held at the last row; back
            // shifts both up, with the start held at row 0. Rows 3 to 5 become 4 to 6 forward and
            // 2 to 4 back.
            if (bForward)
            {
                startIdx++;
                if (endIdx < GVFigure.RowCount - 1) endIdx++;
            }
            else
            {
                if (startIdx > 0) startIdx--;
                --endIdx;
            }


            // If the block has shrunk past itself, it collapses to the row at the edge it was moved
            // against: the last row going forward, the first row going back.
            if (startIdx > endIdx)
            {
                if (bForward) startIdx = endIdx; else endIdx = startIdx;
            }

            // Passing true makes TimerSelection send the new block to the viewer.
            GVFigure_SetSelection(startIdx, endIdx, true);
        }

        /// <summary>
        /// Colours a column's cells and header, including the selected-header colour. Header
        /// colours only show while EnableHeadersVisualStyles is false, which the mode code sets.
        /// </summary>
        private void SetGVFigureColumnColor(int col, Color cl)
        {
            DataGridViewColumn column = GVFigure.Columns[col];
            column.DefaultCellStyle.BackColor = cl;
            column.HeaderCell.Style.BackColor = cl;
            column.HeaderCell.Style.SelectionBackColor = cl;
        }

        /// <summary>
        /// Sets the active FIX column, falling back to None when it is hidden. It colours the
        /// active column yellow and moves the current cell into it. It does nothing until the grid
        /// is bound with columns, so it must run after ProjectToForm.
        /// </summary>
        private void GVFigure_SetSegmentEditMode(SegmentEditMode mode)
        {
            if (GVFigure.DataSource == null) return;
            if (GVFigure.Columns.Count == 0) return;
            if (mode == SegmentEditMode.Radius && !GVFigure.Columns[GVF_COL_FIX_RADIUS].Visible)
                mode = SegmentEditMode.None;
            if (mode == SegmentEditMode.Length && !GVFigure.Columns[GVF_COL_FIX_LENGTH].Visible)
                mode = SegmentEditMode.None;

            segmentEditMode = mode;
            GVFigure.EnableHeadersVisualStyles = false;

            int col;
            // 半径を編集
            if (segmentEditMode == SegmentEditMode.Radius)
            {
                SetGVFigureColumnColor(GVF_COL_FIX_RADIUS, Color.Yellow);
                SetGVFigureColumnColor(GVF_COL_FIX_LENGTH, Color.White);
                col = GVF_COL_FIX_RADIUS;
            }
            else
            if (segmentEditMode == SegmentEditMode.Length)
            {
                SetGVFigureColumnColor(GVF_COL_FIX_RADIUS, Color.White);
                SetGVFigureColumnColor(GVF_COL_FIX_LENGTH, Color.Yellow);
                col = GVF_COL_FIX_LENGTH;
            }
            else
            if (segmentEditMode == SegmentEditMode.None)
            {
                SetGVFigureColumnColor(GVF_COL_FIX_RADIUS, Color.White);
                SetGVFigureColumnColor(GVF_COL_FIX_LENGTH, Color.White);
                col = GVF_COL_ROW_INDEX;
            }
            else
                return;

            // The selected rows are captured before the current cell moves and re-selected
            // afterwards, so a multi-row block survives the move.
            DataGridViewSelectedRowCollection rows = GVFigure.SelectedRows;
            DataGridViewCell cell = GVFigure.CurrentCell;
            if (cell != null)
            {
                int row = cell.RowIndex;

                // カレントセルを合わせる
                GVFigure_SetCurrentCell(col, row);
            }

            if (rows != null)
            {
                foreach (DataGridViewRow row in rows)
                {
                    row.Selected = true;
                }
            }
        }
        /// <summary>
        /// Reports the first contiguous run of selected rows, or -1 for both when nothing is
        /// selected. With rows 3, 4, 5 and 8 selected it gives 3 and 5, since the scan stops at
        /// unselected row 6; a run reaching the last row ends there.
        /// </summary>
        private void GVFigure_RowSelectionIndex(out int startIdx, out int endIdx)
        {

            startIdx = -1;
            endIdx = -1;

            if (GVFigure.SelectedRows.Count == 0)
            {
                return;
            }

            for (int i = 0; i < GVFigure.RowCount; i++)
            {
                if (GVFigure.Rows[i].Selected && startIdx == -1)
                {
                    startIdx = i;
                }
                else
                if (!GVFigure.Rows[i].Selected && startIdx != -1 && endIdx == -1)
                {
                    endIdx = i - 1;
                    break;
                }
            }
            // A run still open at the end of the scan ends at the last row.
            if (startIdx >= 0 && endIdx < 0) endIdx = GVFigure.RowCount - 1;

            if (endIdx < startIdx) endIdx = startIdx;
        }

        /// <summary>
        /// Shared by the R and L display checkboxes; it shows or hides the CAD, FIX and CAL columns
        /// of that quantity. If the active mode's column is about to be hidden, the mode drops to
        /// None first, so the current cell leaves that column before it disappears.
        /// </summary>
        private void DispChanged(object sender, EventArgs e)
        {
            // 半径か長さ の判定
            bool vis;
            int[] cols;
            if (sender == CbxRDisp)
            {
                vis = CbxRDisp.Checked;
                cols = new int[] { GVF_COL_CAD_RADIUS, GVF_COL_FIX_RADIUS, GVF_COL_CAL_RADIUS };

                if (!vis && segmentEditMode == SegmentEditMode.Radius)
                    GVFigure_SetSegmentEditMode(SegmentEditMode.None);
            }
            else
            if (sender == CbxLDisp)
            {
                vis = CbxLDisp.Checked;
                cols = new int[] { GVF_COL_CAD_LENGTH, GVF_COL_FIX_LENGTH, GVF_COL_CAL_LENGTH };

                if (!vis && segmentEditMode == SegmentEditMode.Length)
                    GVFigure_SetSegmentEditMode(SegmentEditMode.None);
            }
            else
            {
                // Any other sender throws.
                throw new Exception("未定義の処理");
            }

            // 該当列を画面上、消や出しを行う
            foreach (var item in cols)
            {
                GVFigure.Columns[item].Visible = vis;
            }
        }
        #endregion GVFigure関連

        #region GVFixture
        /// <summary>
        /// フォームの出現特性を初期化
        /// </summary>
        private void SetAppearance_GVFixture()
        {
            // 自動リサイズ抑止
            GVFixtureParams.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            // Auto-sizing is off in both directions, so the widths set below and the template row
            // height stay as set.
            GVFixtureParams.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;


            // Binding null and then the list regenerates the five columns, which are addressed by
            // position. Only column 3, the value, is editable; AddSelectionValue steps that same
            // column.
            GVFixtureParams.DataSource = null;
            GVFixtureParams.DataSource = Project.FixtureParams.FixtureList;
            GVFixtureParams.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GVFixtureParams.EditMode = DataGridViewEditMode.EditOnF2;

            DataGridViewColumn c0 = GVFixtureParams.Columns[0];
            c0.HeaderText = "No";
            c0.ReadOnly = true;
            c0.DefaultCellStyle.BackColor = cReadOnly;
            c0.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            c0.Width = 30;

            DataGridViewColumn c1 = GVFixtureParams.Columns[1];
            c1.HeaderText = "項目";
            c1.ReadOnly = true;
            c1.DefaultCellStyle.BackColor = cReadOnly;

            DataGridViewColumn c2 = GVFixtureParams.Columns[2];
            c2.HeaderText = "標準値";
            // N4 shows four decimals, so 1.5 appears as 1.5000.
            c2.DefaultCellStyle.Format = "N4";
            c2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            c2.ReadOnly = true;
            c2.DefaultCellStyle.BackColor = cReadOnly;

            DataGridViewColumn c3 = GVFixtureParams.Columns[3];
            c3.HeaderText = "値";
            c3.ReadOnly = false;
            c3.DefaultCellStyle.Format = "N4";
            c3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            DataGridViewColumn c4 = GVFixtureParams.Columns[4];
            c4.HeaderText = "説明";
            c4.ReadOnly = true;
            c4.DefaultCellStyle.BackColor = cReadOnly;
            c4.Width = 200;
        }
        #endregion GVFixture

        #region GVCommon
        /// <summary>
        /// Applies header, read-only flag, alignment and width to a column by index. A null colour
        /// or an empty format leaves that style as it was.
        /// </summary>
        private void SetGridViewColumn(DataGridView gv, int index, string headerText, bool readOnly,
            DataGridViewContentAlignment alignment, int width, Color? backColor = null, string format = "")
        {
            DataGridViewColumn column = gv.Columns[index];
            column.HeaderText = headerText;
            column.ReadOnly = readOnly;
            column.DefaultCellStyle.Alignment = alignment;
            column.Width = width;
            if (backColor != null)
                column.DefaultCellStyle.BackColor = (Color)backColor;
            if (format != "")
                column.DefaultCellStyle.Format = format;
        }
        #endregion GVCommon

        #region 素材設定
        /// <summary>
        /// フォームの出現特性を初期化
        /// </summary>
        private void SetAppearance_GVMaterial()
        {
            // Binds the material description list, where column 2 is the only editable column,
            // then binds the minus and plus radius-to-A-axis tables.
            GVMaterial.DataSource = null;
            GVMaterial.DataSource = Project.MaterialDataSource;
            GVMaterial.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GVMaterial.EditMode = DataGridViewEditMode.EditOnF2;

            DataGridViewColumn c0 = GVMaterial.Columns[0];
            c0.HeaderText = "No";
            c0.ReadOnly = true;
            c0.DefaultCellStyle.BackColor = cReadOnly;
            c0.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            c0.Width = 30;

            DataGridViewColumn c1 = GVMaterial.Columns[1];
            c1.HeaderText = "項目";
            c1.ReadOnly = true;
            c1.DefaultCellStyle.BackColor = cReadOnly;

            GVMaterial.Columns[2].HeaderText = "設定";
            GVMaterial.Columns[2].ReadOnly = false;

            DataGridViewColumn c3 = GVMaterial.Columns[3];
            c3.HeaderText = "説明";
            c3.ReadOnly = true;
            c3.DefaultCellStyle.BackColor = cReadOnly;
            c3.Width = 200;

            // Columns and rows then size to their content.
            GVMaterial.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            GVMaterial.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;

            // 軸テーブル
            void InitGridView(DataGridView gv, CRadiusAxisTable tbl)
            {
                int WIDTH_01 = 130;
                int WIDTH_02 = 130;

                // The axis tables open a cell editor only when code asks for one. Column settings
                // are skipped when the bound table produces no columns.
                gv.DataSource = tbl;
                gv.SelectionMode = DataGridViewSelectionMode.CellSelect;
                gv.EditMode = DataGridViewEditMode.EditProgrammatically;
                if (gv.ColumnCount > 0)
                {
                    SetGridViewColumn(gv, 0, "半径R mm", false, DataGridViewContentAlignment.MiddleRight,
                                        WIDTH_01, null, "N4");
                    SetGridViewColumn(gv, 1, "A軸座標(G54)", false, DataGridViewContentAlignment.MiddleRight,
                                        WIDTH_02, null, "N4");
                }
            }
            // Each table goes to its own grid: minus to GVMatTblM, plus to GVMatTblP.
            InitGridView(GVMatTblM, Project.Material.Table_M);
            InitGridView(GVMatTblP, Project.Material.Table_P);
        }


        /// <summary>
        /// Copies every machine field into its box, turning numbers into text. The boxes'
        /// TextChanged events reach UI_ProjectDataChanged, so this counts as an edit unless
        /// UI_ProjectDataChangedDetect is false.
        /// </summary>
        public void SetUI_FromMachineInfo()
        {
            CMachineInfo info = Project.Machine;
            TxtMachineFileName.Text = info.FileName;
            TxtMachineName.Text = info.MachineName;
            TxtMachineIP.Text = info.IpAddr;
            TxtMachineFTPUser.Text = info.FTPUser;
            TxtMachineFTPPass.Text = info.FTPPass;
            TxtMachineSendFileName.Text = info.SendFileName;
            TxtMachineStartCode.Text = info.StartCode;
            TxtMachineEndCode.Text = info.EndCode;
            TxtMachinePlus.Text = info.PlusCode;
            TxtMachineMinus.Text = info.MinusCode;
            TxtMachineGCodeMemo.Text = info.Memo;
            TxtMachineLoopCount.Text = info.LoopCount.ToString();
            TxtMachineFeedSpeedBase.Text = info.FeedSpeedBase.ToString();
            TxtMachineFeedAMove.Text = info.FeedAMove.ToString();
            TxtMachineGCodeStyle.Text = info.GCodeStyle.ToString();
            TxtMachineTransMethod.Text = info.TransMethod;
            TxtMachineTransScript.Text = info.TransScript;
        }
        /// <summary>
        /// The reverse copy, run by FormToProject. int.Parse throws a FormatException when a
        /// numeric box is empty, which stops FormToProject before the material and G-code are
        /// copied.
        /// </summary>
        public void SetProject_FromUI_Machine()
        {
            CMachineInfo info = Project.Machine;
            info.FileName = TxtMachineFileName.Text;
            info.MachineName = TxtMachineName.Text;
            info.IpAddr = TxtMachineIP.Text;
            info.FTPUser = TxtMachineFTPUser.Text;
            info.FTPPass = TxtMachineFTPPass.Text;
            info.SendFileName = TxtMachineSendFileName.Text;
            info.StartCode = TxtMachineStartCode.Text;
            info.EndCode = TxtMachineEndCode.Text;
            info.PlusCode = TxtMachinePlus.Text;
            info.MinusCode = TxtMachineMinus.Text;
            info.Memo = TxtMachineGCodeMemo.Text;
            // The masks allow at most five digits for the count and speeds and one for the style,
            // so the parsed values fit in an int.
            info.LoopCount = int.Parse(TxtMachineLoopCount.Text);
            info.FeedSpeedBase = int.Parse(TxtMachineFeedSpeedBase.Text);
            info.FeedAMove = int.Parse(TxtMachineFeedAMove.Text);
            info.GCodeStyle = int.Parse(TxtMachineGCodeStyle.Text);
            info.TransMethod = TxtMachineTransMethod.Text;
            info.TransScript = TxtMachineTransScript.Text;
        }



        #endregion

        #region プロジェクトデータ
        /// <summary>
        /// プロジェクトデータを画面に反映
        /// </summary>
        /// <param name="isDisplay">サブ画面を初期化する場合はtrue</param>
        private void ProjectToForm(bool isDisplay)
        {
            // With false the grids are unbound and the G-code cleared. LoadProjectFile does this
            // before replacing Project, so no grid stays bound to the old lists.
            if (isDisplay)
            {
                SetAppearance_GVFixture();
                SetAppearance_GVFigure();
                SetAppearance_GVMaterial();
                SetUI_FromMachineInfo();
                // Shows the G-code held in the project, one array element per line.
                TxtGCode.Lines = Project.GCode;
            }
            else
            {
                GVFixtureParams.DataSource = null;
                GVFigure.DataSource = null;
                GVMaterial.DataSource = null;
                TxtGCode.Text = "";
            }
        }




        #endregion プロジェクトデータ

        /// <summary>
        /// Keeps the embedded viewer sized to PanelUnity.
        /// </summary>
        private void PanelUnity_Resize(object sender, EventArgs e)
        {
            UnityHelper.ContainerResize(PanelUnity.Width, PanelUnity.Height);
        }

        /// <summary>
        /// Passes the form's activation and deactivation on to the viewer helper.
        /// </summary>
        private void FrmMain_Activated(object sender, EventArgs e)
        {
            UnityHelper.Activate();
        }

        private void FrmMain_Deactivate(object sender, EventArgs e)
        {
            UnityHelper.Deactivate();
        }


        #region Form_File_メニュー
        /// <summary>
        /// After the unsaved-changes prompt, the empty file name makes LoadProjectFile reset the
        /// project through Init.
        /// </summary>
        private void GUI_NewProject(object sender, EventArgs e)
        {
            if (IsCancel_AskYesNoCancel_ForDirtySave())
                return;

            LoadProjectFile("");
        }

        private void MenuItem_FileExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Prepares a shared dialog: clears the last file name, uses the extension's InitialFolder
        /// callback when it has one, and builds a single filter entry, so description D and
        /// extension x give "D| *.x".
        /// </summary>
        void SetFileDialog(FileDialog fd, string title, ExtDesc extDesc)
        {
            fd.Title = title;
            fd.DefaultExt = extDesc.Ext;
            fd.FileName = "";
            if (extDesc.InitialFolder != null)
            {
                fd.InitialDirectory = extDesc.InitialFolder();
            }
            else
            {
                fd.InitialDirectory = "";
            }
            fd.Filter = extDesc.Desc + "| *." + extDesc.Ext;
        }
        private void GUI_LoadProject(object sender, EventArgs e)
        {
            if (IsCancel_AskYesNoCancel_ForDirtySave())
                return;

            SetFileDialog(OpenFileDialog, "プロジェクトファイルを開く", BendFolder.ExtProject());
            if (OpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                LoadProjectFile(OpenFileDialog.FileName);
            }
        }
        private void GUI_SaveProjectAs(object sender, EventArgs e)
        {
            SetFileDialog(SaveFileDialog, "別名でプロジェクトファイルを保存", BendFolder.ExtProject());

            if (SaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                SaveProjectFile(SaveFileDialog.FileName);
            }
        }
        /// <summary>
        /// A project that was never saved has an empty CurrentFilename and goes through Save As.
        /// </summary>
        private void GUI_SaveProject(object sender, EventArgs e)
        {
            if (Project.CurrentFilename == "")
            {
                GUI_SaveProjectAs(sender, e);
            }
            else
            {
                SaveProjectFile(Project.CurrentFilename);
            }
        }
        #endregion Form_File_メニュー

        #region CL_ CLIENT HandShake
        /// <summary>
        /// Tries to open the viewer's memory on each tick. Success stops the timer; failure
        /// disposes the attempt and retries every second. Exceptions are shown in a message box and
        /// the timer keeps running.
        /// </summary>
        private void TimerClientStart_Tick(object sender, EventArgs e)
        {
            try
            {
                if (ShMemClient == null)
                {
                    ShMemClient = new IPC_ShMemClient();
                    if (ShMemClient.Open(ShMem_Name.UNITY_MEM))
                    {
                        TimerClientStart.Enabled = false;
                        CL_PrintDebug("Open Client Memory = BEND_UNITY");
                    }
                    else
                    {
                        // 接続できるまで再試行
                        TimerClientStart.Interval = 1000;
                        ShMemClient.Dispose();
                        ShMemClient = null;
                        CL_PrintDebug("Wait... Client Memory = BEND_UNITY");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region プロジェクト

        /// <summary>
        /// Sends a "COMMAND:parameter" string to the viewer. While the client memory is closed, at
        /// startup or during a restart, the command is dropped without notice.
        /// </summary>
        void UnityApp_Request(string cmd)
        {
            if (ShMemClient != null)
            {
                ShMemClient.SetReq(cmd);
            }
        }
        /// <summary>
        /// 形状ファイルエクスポート＆ポーリング
        /// </summary>
        private void ExportFigure_And_RequestUnity()
        {
            // Writes DATA.TMP and asks the viewer to load it, with the path in quotes, as in
            // LOAD:"<temp>\DATA.TMP". A figure without segments gives an empty path, so the
            // command carries empty quotes.
            string fn = ExportFigureFileForUnity();
            string cmd = "LOAD:\"" + fn + "\"";
            UnityApp_Request(cmd);
        }

        private bool IsProjectFile(String fn)
        {
            // Compares extensions case-insensitively; a name without an extension never matches.
            var ext = Path.GetExtension(fn).ToLower();

            var saveExt = "." + BendFolder.ExtProject().Ext.ToLower();
            return (ext == saveExt);
        }
        private bool IsFigureFile(String fn)
        {
            var ext = Path.GetExtension(fn).ToLower();

            var saveExt = "." + BendFolder.ExtFigure().Ext.ToLower();
            return (ext == saveExt);
        }
        /// <summary>
        /// ファイルのロードを行う
        /// </summary>
        /// <param name="fileName">プロジェクトファイル名(空の時は新規)</param>
        private void LoadProjectFile(string fileName)
        {
            // Change tracking is off for the whole load and comes back on in finally, even after
            // an error. The steps run in order: check the extension, unbind the grids, reset or
            // replace Project, send the figure to the viewer, rebind, set the title and clear
            // NeedGenerateGCode. Errors are shown, then rethrown to the caller.
            UI_ProjectDataChangedDetect = false;
            fileName = fileName.Trim();
            try
            {
                if (fileName != "" && !IsProjectFile(fileName))
                    throw new Exception("拡張子が適切ではありません。");
                ProjectToForm(false);
                if (fileName == "")
                {
                    // Init resets the existing project object, while a file load replaces Project
                    // with a new instance.
                    Project.Init();
                }
                else
                {
                    if (IsProjectFile(fileName))
                    {
                        Project = CBendProject.New_FromFile(fileName);
                    }
                }
                // The figure is exported before rebinding, so the viewer request uses the newly
                // loaded segments.
                ExportFigure_And_RequestUnity();
                ProjectToForm(true);
                SetTitleBar();
                NeedGenerateGCode = false;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Error:LoadFromFile");
                throw;
            }
            finally
            {
                UI_ProjectDataChangedDetect = true;
            }
        }
        private void SetTitleBar()
        {
            this.Text = "BendShape :" + Project.CurrentFilename;
        }

        /// <summary>
        /// Copies the machine boxes, the material grid source and the G-code text back into
        /// Project. Segment and fixture edits already live in Project through binding, so they are
        /// not copied here.
        /// </summary>
        public void FormToProject()
        {
            SetProject_FromUI_Machine();
            Project.MaterialDataSource.SetToMaterial(Project.Material);
            Project.GCode = TxtGCode.Lines;
        }
        /// <summary>
        /// Saves the whole project for the project extension, only the figure for the figure
        /// extension, and nothing for any other name. Errors, including a failing FormToProject,
        /// are shown and not rethrown.
        /// </summary>
        private void SaveProjectFile(string fileName)
        {
            try
            {
                FormToProject();
                if (IsProjectFile(fileName))
                {
                    Project.SaveToFile(fileName);
                    SetTitleBar();
                }
                else
                if (IsFigureFile(fileName))
                {
                    Project.Figure.SaveToFile(fileName);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Error:SaveProjectFile");
            }
        }

        /// <summary>
        /// True when edits have happened since G-code was last generated. GUI_SaveGCode and
        /// GUI_SendGCode regenerate first when it is set, and TimerServerPolling_Tick mirrors it in
        /// CbxGenGCode.
        /// </summary>
        public bool NeedGenerateGCode { get; private set; }

        /// <summary>
        /// Returns true when the caller must abort. Only a dirty project prompts: Yes saves through
        /// GUI_SaveProject and continues, No continues without saving, and Cancel or any other
        /// answer aborts.
        /// </summary>
        private bool IsCancel_AskYesNoCancel_ForDirtySave()
        {
            if (Project.IsDirty)
            {
                switch (MessageBox.Show("変更されています。保存しますか？", "確認",
                     MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        GUI_SaveProject(null, null);
                        return false;
                    case DialogResult.No:
                        return false;
                    case DialogResult.Cancel:
                        return true;
                }
                return true;
            }
            return false;
        }
        #endregion プロジェクト

        #region Debug Functions
        /// <summary>
        /// Re-invokes itself on the UI thread when called from another thread. The "&gt;&gt;"
        /// prefix marks the re-invoked call, so the log reads "SV&gt;&gt;&gt;message".
        /// </summary>
        private void SV_PrintDebug(string s)
        {
            if (InvokeRequired)
            {
                s = ">>" + s;
                Invoke(new PrintDebugHandler(SV_PrintDebug),
                  new object[] { s });
                return;
            }
            if (Visible) PrintDebug("SV>" + s);
        }
        /// <summary>
        /// Works like SV_PrintDebug with the CL&gt; prefix, but checks Visible before re-invoking
        /// instead of after.
        /// </summary>
        private void CL_PrintDebug(string s)
        {
            if (!Visible)
                return;

            if (InvokeRequired)
            {
                s = ">>" + s;
                Invoke(new PrintDebugHandler(CL_PrintDebug),
                  new object[] { s });
                return;
            }
            PrintDebug("CL>" + s);
        }
        /// <summary>
        /// UNITYからの要求を処理
        /// </summary>
        private void SV_Request()
        {
            // Handles at most one request per call; TimerServerPolling_Tick calls it every tick.
            if (ShMemServer == null) return;
            if (ShMemServer.IsArrivedNewReq())
            {
                string req;
                string response = "";
                bool isErrorRetry = false;
                int id;
                int idx = 0;
                string cmd, param = "";

                ShMemServer.GetReq(out id, out req);
                // Splits the request at its first colon, so "SEL:3,7" gives cmd SEL and param 3,7.
                // Without a colon both stay empty and SV_Command answers NAK.
                idx = req.IndexOf(':');
                cmd = "";
                param = "";
                if (idx >= 0)
                {
                    cmd = req.Substring(0, idx);
                    param = req.Substring(idx + 1);
                }
                SV_PrintDebug("cmd=" + cmd);
                SV_PrintDebug("param=" + param);
                // The response goes back to the viewer under the request's id.
                SV_Command(cmd, param, out response, out isErrorRetry);
                ShMemServer.SetAns(id, response);

                SV_PrintDebug(" Process:response= " + response
                    + ": isError=" + isErrorRetry.ToString());
            }
        }

        /// <summary>
        /// SEL is the only command handled. With exactly two comma fields it selects that row range
        /// and answers ACK:SEL:OK, even when a field is not a number; in that case the selection is
        /// left as it was. Other field counts answer NAK with Invalid Parameters, and other
        /// commands NAK with Invalid Command.
        /// </summary>
        private void SV_Command(string cmd, string param, out string response, out bool isErrorRetry)
        {
            isErrorRetry = false;
            if (cmd == "SEL")
            {
                string[] di = param.Split(new char[] { ',' });
                if (di.Length == 2)
                {
                    SV_PrintDebug("split="+di);
                    SV_PrintDebug(">> Select Index :" + di[0] + " to " + di[1]);
                    try
                    {
                        int startIdx = int.Parse(di[0]);
                        int endIdx = int.Parse(di[1]);
                        // A pair outside the grid only clears the current selection.
                        GVFigure_SetSelection(startIdx, endIdx);
                    }
                    catch (FormatException)
                    {
                    }
                    response = "ACK:" + cmd + ":OK";
                    return;
                }


                response = "NAK:" + cmd + ":Invalid Parameters.";
                return;
            }
            response = "NAK:" + cmd + ":Invalid Command.";
        }
        #endregion

        #region Global
        /// <summary>
        /// Win32 SendMessage, used here only with WM_SETREDRAW.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam);
        private const int WM_SETREDRAW = 0xB;
        /// <summary>
        /// A wParam of 0 turns redrawing of the control off. It must be paired with
        /// EndControlUpdate, or the control stops repainting.
        /// </summary>
        public static void BeginControlUpdate(Control control)
        {
            SendMessage(new HandleRef(control, control.Handle),
                WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// A wParam of 1 turns redrawing back on, and Invalidate repaints what changed while it was
        /// off.
        /// </summary>
        public static void EndControlUpdate(Control control)
        {
            SendMessage(new HandleRef(control, control.Handle),
                WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
            control.Invalidate();
        }

        #endregion

        #region Timer
        /// <summary>
        /// Works as a one-shot: the timer disables itself before notifying, so each arming yields
        /// one SEL request.
        /// </summary>
        private void TimerSelection_Tick(object sender, EventArgs e)
        {
            PrintDebug("tmrSelection_Tick()");
            TimerSelection.Enabled = false;

            UnityApp_NotifySelection();
        }

        /// <summary>
        /// Sends the first selected block as SEL:start,end (for example SEL:4,9), the same format
        /// SV_Command accepts from the viewer, and refreshes the length labels. Nothing is sent
        /// when nothing is selected.
        /// </summary>
        private void UnityApp_NotifySelection()
        {
            GVFigure_RowSelectionIndex(out int startIdx, out int endIdx);
            if (startIdx >= 0 && endIdx >= 0)
            {
                string cmd = string.Format("SEL:{0},{1}", startIdx, endIdx);
                UnityApp_Request(cmd);

                // CAD長の更新
                GVFigure_SelectionUpdated(startIdx, endIdx);
            }
        }

        #endregion

        #region キー入力
        /// <summary>
        /// Step for one +/- press: 0.001, times 10 with Shift, 100 with Ctrl and 1000 with both, so
        /// Ctrl with minus gives -0.1.
        /// </summary>
        private double CurrentAddVal(bool bPlus, bool bShift, bool bControl)
        {
            double addVal;
            if (bPlus)
                addVal = 0.001;
            else
                addVal = -0.001;
            if (bShift && !bControl) addVal *= 10;
            if (!bShift && bControl) addVal *= 100;
            if (bShift && bControl) addVal *= 1000;
            return addVal;
        }
        /// <summary>
        /// Adds the step to the active column of each selected row in the fixture or figure grid,
        /// then recomputes. A caller must have one of those two tabs selected, since no grid is
        /// chosen otherwise; FrmMain_KeyDown checks this. Cells whose text does not parse as a
        /// number are skipped.
        /// </summary>
        private void AddSelectionValue(bool bPlus, bool bShift, bool bControl)
        {
            Project.IsDirty = true;
            NeedGenerateGCode = true;

            double val;
            string str;
            int col = 0;
            DataGridView gview = null;
            if (TabMain.SelectedTab == TPFixture) // fixtureタブ選択状態
            {
                gview = GVFixtureParams;
                // Column 3 is the editable value column set up in SetAppearance_GVFixture.
                col = 3;
            }
            if (TabMain.SelectedTab == TPFigure) // figureタブ選択状態
            {
                gview = GVFigure;
                if (segmentEditMode == SegmentEditMode.Radius)
                    col = GVF_COL_FIX_RADIUS;
                else if (segmentEditMode == SegmentEditMode.Length)
                    col = GVF_COL_FIX_LENGTH;
                else
                    return;     // 編集モードなし: 加算する列がない
            }

            DataGridViewSelectedRowCollection rows = gview.SelectedRows;
            for (int i = 0; i < rows.Count; i++)
            {
                int idx = rows[i].Index;
                DataGridViewCell cell = gview[col, idx];
                str = cell.Value.ToString();

                PrintDebug("cell.Value = " + str);
                if (double.TryParse(str, out val))
                {
                    val += CurrentAddVal(bPlus, bShift, bControl);
                    // Writing cell.Value stores the new number in the bound object and raises
                    // CellValueChanged.
                    cell.Value = val;
                }
            }

            BtnComputeData_Click(null, null);
        }

        /// <summary>
        /// form上で キーが押された時、キーリビートは停止
        /// </summary>
        private void FrmMain_KeyDown(object sender, KeyEventArgs e)
        {
            // ボタン押下時動作の設定

            // fixtureタブ内や figureタブ内の時true
            bool isFixtureMode = TabMain.SelectedTab == TPFixture;
            // KeyPreview lets the form see these keys before the focused control does.
            bool isFigureMode = TabMain.SelectedTab == TPFigure;
            bool isEditMode = isFixtureMode || isFigureMode;

            // Only the numeric keypad + and - count, not the main-keyboard keys.
            bool isPlus_Minus_Change = e.KeyCode == Keys.Add || e.KeyCode == Keys.Subtract;
            bool isReset = e.KeyCode == Keys.F9;

            bool isModifyRadius = e.KeyCode == Keys.F3;
            bool isModifyLength = e.KeyCode == Keys.F4;
            bool isViewForward = e.KeyCode == Keys.F5 || e.KeyCode == Keys.F6;
            bool isViewScale = e.KeyCode == Keys.F7 || e.KeyCode == Keys.F8;

            bool isCtrl = (ModifierKeys & Keys.Control) == Keys.Control;
            bool isShift = (ModifierKeys & Keys.Shift) == Keys.Shift;

            // +/- works on both tabs. F9 resets every fixture value on the fixture tab but clears
            // the selected corrections on the figure tab.
            if (isEditMode && isPlus_Minus_Change)
            {
                AddSelectionValue(e.KeyCode == Keys.Add, isShift, isCtrl);
                e.Handled = true;
            }
            if (isFixtureMode && isReset)
            {
                SetFixtureDefault();
                e.Handled = true;
            }
            // figureタブ選択状態のみ
            if (isFigureMode)
            {
                if (isModifyRadius)
                {
                    GVFigure_SetSegmentEditMode(SegmentEditMode.Radius);
                    e.Handled = true;
                    return;
                }
                if (isModifyLength)
                {
                    GVFigure_SetSegmentEditMode(SegmentEditMode.Length);
                    e.Handled = true;
                    return;
                }
                if (isReset)
                {
                    ClearGVFigureEdit(false);
                    e.Handled = true;
                    return;
                }

                if (isViewForward)
                {
                    // F5 moves the block forward and F6 moves it back.
                    GVFigure_MoveSelection(e.KeyCode == Keys.F5);
                    e.Handled = true;
                    return;
                }
                if (isViewScale)
                {
                    GVFigure_ScaleSelection(e.KeyCode == Keys.F7);
                    e.Handled = true;
                    return;
                }
            }

        }

        /// <summary>
        /// F7 grows the first selected block by a row at each end within the grid; F8 shrinks it by
        /// a row at each end. Rows 3 to 7 become 2 to 8 or 4 to 6. A block that shrinks past itself
        /// keeps only its new start, so rows 4 to 5 become row 5.
        /// </summary>
        private void GVFigure_ScaleSelection(bool bExpand)
        {
            GVFigure_RowSelectionIndex(out int startIdx, out int endIdx);
            if (startIdx == -1) return;

            if (bExpand)
            {
                if (startIdx > 0) startIdx--;
                if (endIdx < GVFigure.RowCount - 1) endIdx++;
            }
            else
            {
                startIdx++;
                endIdx--;
            }

            if (startIdx > endIdx) endIdx = startIdx;

            GVFigure_SetSelection(startIdx, endIdx, true);
        }

        /// <summary>
        /// After confirmation, resets every fixture value, rebinds the fixture grid to show them
        /// and recomputes the figure.
        /// </summary>
        private void SetFixtureDefault()
        {
            // 警告
            if (MessageBox.Show("全体修正：修正値をゼロにします。よろしいですか？", "確認",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                Project.IsDirty = true;
                NeedGenerateGCode = true;

                Project.FixtureParams.SetDefaultValue();
                SetAppearance_GVFixture();
                BtnComputeData_Click(null, null);
            }
        }
        #endregion キー入力

        /// <summary>
        /// Runs every 250 ms: answers one pending viewer request and mirrors the two change flags
        /// in the status checkboxes.
        /// </summary>
        private void TimerServerPolling_Tick(object sender, EventArgs e)
        {
            SV_Request();
            CbxDirty.Checked = Project.IsDirty;
            CbxGenGCode.Checked = NeedGenerateGCode;
        }

        private void BtnFixtureDefault_Click(object sender, EventArgs e)
        {
            SetFixtureDefault();
        }


        private void BtnScale_Click(object sender, EventArgs e)
        {
        }

        private void MenuItem_Document_Click(object sender, EventArgs e)
        {
            // Opens the manual under DocAppFolder with the application associated with the file.
            string fn = BendFolder.DocAppFolder + @"\Doc\BendShape仕様書.pdf";

            Process.Start(fn);
        }

        private void MenuItem_About_Click(object sender, EventArgs e)
        {
            MessageBox.Show(
                BendDataConst.GetStrVersion(),
                "アプリケーションの情報",
                MessageBoxButtons.OK,
                MessageBoxIcon.Information
              );
        }

        #region GCode

        /// <summary>
        /// Regenerates stale G-code first, then writes the text box as it stands. When the G-code
        /// is current, manual edits allowed by CbxGCodeUserEdit are saved unchanged.
        /// </summary>
        private void GUI_SaveGCode(object sender, EventArgs e)
        {
            if (NeedGenerateGCode)
                GUI_GenerateGCode(sender, e);
            SetFileDialog(SaveFileDialog, "Gコード保存", BendFolder.ExtGCode());
            if (SaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string fn = SaveFileDialog.FileName;
                File.WriteAllText(fn, TxtGCode.Text);

                if (CbxOpenOutputFile.Checked)
                {
                    Process.Start(fn);
                }
            }
        }

        /// <summary>
        /// Regenerates stale G-code, expands the macros in the send file name and writes the G-code
        /// there. It then transfers by TransMethod: 1 only writes the file, 2 runs the transfer
        /// script and 3 uploads through Functions.FtpUpload with the machine's user, password and
        /// path.
        /// </summary>
        private void GUI_SendGCode(object sender, EventArgs e)
        {
            if (NeedGenerateGCode)
                GUI_GenerateGCode(sender, e);
            string fn = Functions.ApplyFilenameMacro(
                Project.Machine.SendFileName);

            // A failed probe stops before any G-code is written or sent.
            if (!IsWritable(fn))
            {
                MessageBox.Show("指定ファイルに書き込みできません。:"+fn);
                return;
            }

            // Empty G-code text leaves the file as IsWritable left it.
            if (TxtGCode.Text!="")
                File.WriteAllText(fn, TxtGCode.Text);

            if (Project.Machine.TransMethod == "1")
            {
            }
            else if (Project.Machine.TransMethod == "2")
            {
                // Scriptファイルで転送
                string sscr = Functions.ApplyFilenameMacro(Project.Machine.TransScript);
                // An empty script name stops before the optional opening of the file.
                if (sscr != "")
                {
                    // scriptを実行
                    int rc = Functions.WinSCP_Bat_Exec(sscr);
                    // -99999 means the batch file is missing; exit code 0 (as WinSCP gives) is
                    // success.
                    if (rc == -99999)
                    {
                        MessageBox.Show("転送用に指定されたバッチファイルがありません。",
                            "Gコードの転送",
                            MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    else if (rc != 0)
                    {
                        MessageBox.Show("転送失敗しました(WinSCP)。 rc=" + rc.ToString() + Environment.NewLine +
                                        "NCの状態、ケーブルなどをチェックしてください。" + Environment.NewLine,
                                        "Gコードの転送",
                                        MessageBoxButtons.OK, MessageBoxIcon.Stop);

                    }
                }
                else
                {
                    MessageBox.Show("転送用のスクリプトが未設定です。");
                    return;
                }
            }
            else if (Project.Machine.TransMethod == "3")
            {
                //FTPで一発転送
                var ipaddr = Project.Machine.IpAddr;

                bool bOK = Functions.FtpUpload(Project.Machine.FTPUser, Project.Machine.FTPPass, 
                                ipaddr, "10", fn, false, true);

                if (bOK)
                {
                    MessageBox.Show("CNCに正常に転送できました。",
                        "BendShape",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("CNCに転送が失敗しました。",
                        "BendShape",
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

            }

            // Reached after method 1, after method 2 with a script set, or after a successful
            // upload.
            if (CbxOpenOutputFile.Checked)
            {
                Process.Start(fn);
            }
        }


        /// <summary>
        /// Copies the form into Project, has Project.GenerateGCode write last_gcode.ncd in the data
        /// folder and loads that file into TxtGCode. The wait window is centred on the form: Left
        /// 100, Width 1000 and a 300-wide window put it at 450. It is closed in finally. On error
        /// the message is shown and NeedGenerateGCode keeps its value.
        /// </summary>
        private void GUI_GenerateGCode(object sender, EventArgs e)
        {
            FormToProject();
            string fn = BendFolder.DocDataFile("last_gcode.ncd");

            if (IsWritable(fn))
            {
                FrmWait frm = new FrmWait();

                frm.Left = Left + (Width - frm.Width) / 2;
                frm.Top = Top + (Height - frm.Height) / 2;
                frm.Show(this);
                try
                {
                    // GCODE生成
                    bool bComment = CbxGCodeHoseiComment.Checked;
                    Project.GenerateGCode(fn, bComment, false);
                    NeedGenerateGCode = false;

                    TxtGCode.Text = System.IO.File.ReadAllText(fn);
                    TPGCode.Show();
                    NeedGenerateGCode = false;
                }
                catch (Exception e2)
                {
                    MessageBox.Show("Gコードの生成・保存中にエラーが発生しました。" + e2.Message);
                }
                finally
                {
                    frm.Close();
                }
            }
            else
            {
                MessageBox.Show("指定されたファイルに書き込みできません。ファイル名 " + fn);
            }
        }
        /// <summary>
        /// Probes by opening a StreamWriter with append false and closing it at once; any exception
        /// means the file is not writable. The file is created or emptied as a side effect.
        /// </summary>
        private bool IsWritable(string fn)
        {
            try
            {
                using (var fs = new StreamWriter(fn, false))
                { }
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion GCode

        #region Menu Tools
        /// <summary>
        /// Switches to the executable stored under Graphic1 and restarts the viewer. An unset value
        /// does nothing.
        /// </summary>
        private void MenuItem_ChangeGraphic_Click(object sender, EventArgs e)
        {
            var s = (string)AppRegKey.GetValue("Graphic1", "");
            if (s != "")
            {
                CurrentUnityExec = s;
                UnityApp_Start(true);
            }
        }
        /// <summary>
        /// Stores the chosen executable for MenuItem_ChangeGraphic_Click; it takes effect only when
        /// that item is used.
        /// </summary>
        private void MenuItem_SetGraphic_Click(object sender, EventArgs e)
        {
            if (SelectExecDialog.ShowDialog() == DialogResult.OK)
            {
                AppRegKey.SetValue("Graphic1", SelectExecDialog.FileName);
                MessageBox.Show("SET Graphic1 >" + SelectExecDialog.FileName, Text);
            }
        }

        #endregion

        #region 素材略
        /// <summary>
        /// The import replaces the material in Project, then the material grids are rebound to show
        /// it.
        /// </summary>
        private void BtnLoadMaterial_Click(object sender, EventArgs e)
        {
            SetFileDialog(OpenFileDialog, "素材のロード", BendFolder.ExtMaterial());
            if (OpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                Project.ImportMaterial(OpenFileDialog.FileName);
                SetAppearance_GVMaterial();
            }
        }

        /// <summary>
        /// FormToProject first moves material grid edits into Project.Material, so the export
        /// includes them. Afterwards the grid source is rebuilt from the material and rebound.
        /// </summary>
        private void BtnSaveMaterial_Click(object sender, EventArgs e)
        {
            try
            {
                this.FormToProject();

                SetFileDialog(SaveFileDialog, "素材の保存", BendFolder.ExtMaterial());

                if (SaveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    Project.ExportMaterial(SaveFileDialog.FileName);
                    Project.MaterialDataSource.GetFromMaterial(Project.Material);

                    SetAppearance_GVMaterial();
                }
            }
            catch (Exception e2)
            {
                MessageBox.Show(e2.Message, "Error:Saving Material to File.");
            }
        }
        #endregion

        #region CSVから素材読込
        /// <summary>
        /// The CSV import fills the project's material, and the grids are then rebound.
        /// </summary>
        private void BtnImportMaterialFromCSV_Click(object sender, EventArgs e)
        {
            SetFileDialog(OpenFileDialog, "素材をCSVから設定", BendFolder.ExtCSV());

            if (OpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                Project.ImportCSVMaterial(OpenFileDialog.FileName);
                SetAppearance_GVMaterial();
            }
        }

            #endregion

        #region --- 機械設定 ---
            #region 入出力
        /// <summary>
        /// The import replaces Project.Machine, then the boxes are refilled, which marks the
        /// project dirty when tracking is on.
        /// </summary>
        private void BtnImportMachine_Click(object sender, EventArgs e)
        {
            SetFileDialog(OpenFileDialog, "加工機情報のロード", BendFolder.ExtMachine());
            if (OpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                Project.ImportMachine(OpenFileDialog.FileName);
                SetUI_FromMachineInfo();
            }

        }

        /// <summary>
        /// FormToProject runs first, so the export holds the current box values; a parse failure
        /// there shows the error instead.
        /// </summary>
        private void BtnExportMachine_Click(object sender, EventArgs e)
        {
            try
            {
                this.FormToProject();

                SetFileDialog(SaveFileDialog, "加工機情報の保存", BendFolder.ExtMachine());

                if (SaveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    Project.ExportMachine(SaveFileDialog.FileName);
                }
            }
            catch (Exception e2)
            {
                MessageBox.Show(e2.Message, "Error:SaveMachine");
            }

        }
            #endregion

            #region ボタン処理
        private void BtnGCodeOutput_Click(object sender, EventArgs e)
        {
            GUI_GenerateGCode(sender, e);
        }
        #endregion

        #endregion ---機械設定---

        #region メニュー
        private void MenuItem_Config_Click(object sender, EventArgs e)
        {
            FrmConfig dlg = new FrmConfig();
            dlg.ShowDialog();
        }
        #endregion

        /// <summary>
        /// Switches RUN_MODE, rebinds everything so the geometry columns follow the new mode, and
        /// restarts the viewer so it starts with the new RUN_MODE registry value.
        /// </summary>
        private void CbxDebug_CheckedChanged(object sender, EventArgs e)
        {
            if (CbxDebug.Checked)
                RUN_MODE = "DEBUG";
            else
                RUN_MODE = "RELEASE";

            ProjectToForm(true);
            UnityApp_Start(true);
        }

        /// <summary>
        /// Editing the cut-length row also sets the figure's CutLength and sends CUTLEN with the
        /// edited text to the viewer. Text that does not parse as a number is neither stored nor
        /// sent.
        /// </summary>
        private void GVFixtureParams_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == 9) // CutLength
            {
                string k = GVFixtureParams.CurrentCell.Value.ToString();
                if (double.TryParse(k, out double d))
                {
                    Project.Figure.CutLength = d;
                    UnityApp_Request("CUTLEN:" + k);
                }
            }

        }

        private void ToolTip1_Popup(object sender, PopupEventArgs e)
        {

        }
        /// <summary>
        /// Attaches the how-to texts as hover tooltips; the label click handlers show the same
        /// texts on demand.
        /// </summary>
        private void SetToolTip()
        {
            ToolTip.SetToolTip(this.LblHowToGrid, hint_HowToGrid);
            ToolTip.SetToolTip(this.LblHowToGraphic, hint_HowToGraphic);
        }

        private void LblHowToGrid_Click(object sender, EventArgs e)
        {
            ToolTip.Show(hint_HowToGrid, this.LblHowToGrid);
        }

        private void LblHowToGraphic_Click(object sender, EventArgs e)
        {
            ToolTip.Show(hint_HowToGraphic, this.LblHowToGraphic);
        }

        private void BtnGCodeUserEdit_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Manual G-code edits are possible only while this is checked; regeneration replaces them.
        /// </summary>
        private void CbxGCodeUserEdit_CheckedChanged(object sender, EventArgs e)
        {
            TxtGCode.ReadOnly = !CbxGCodeUserEdit.Checked;
        }

        /// <summary>
        /// Marks the project dirty and the G-code stale on any bound-grid cell change once tracking
        /// is on.
        /// </summary>
        private void Grid_ProjectDataChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (UI_ProjectDataChangedDetect)
            {
                Project.IsDirty = true;
                NeedGenerateGCode = true;
            }
        }
        /// <summary>
        /// The same rule for the machine text boxes.
        /// </summary>
        private void UI_ProjectDataChanged(object sender, EventArgs e)
        {
            if (UI_ProjectDataChangedDetect)
            {
                Project.IsDirty = true;
                NeedGenerateGCode = true;
            }
        }

        /// <summary>
        /// Change tracking starts only after the window is first shown.
        /// </summary>
        private void FrmMain_Shown(object sender, EventArgs e)
        {
            UI_ProjectDataChangedDetect = true;
        }

        /// <summary>
        /// Searches the G-code for the trimmed word. The down button searches forward from the end
        /// of the current selection, and the up button searches backward from the selection start.
        /// In "G1 X G1" with the first G1 selected, down finds index 5. A hit is selected and
        /// scrolled into view; a miss changes nothing.
        /// </summary>
        private void GCodeTextSearch(object sender, EventArgs e)
        {
            string sFind = TxtFindWord.Text;

            sFind = sFind.Trim();

            int slen = sFind.Length;
            string sSearch = TxtGCode.Text;
            int n;

            if (sender == BtnGCodeSearch_D)
            {
                n = sSearch.IndexOf(sFind, TxtGCode.SelectionStart + TxtGCode.SelectionLength);
            }
            else
            {
                n = sSearch.LastIndexOf(sFind, TxtGCode.SelectionStart);
            }

            if (n == -1) return;
            TxtGCode.Select(n, slen);
            TxtGCode.ScrollToCaret();
            TxtGCode.Focus();
        }

        /// <summary>
        /// Opening the figure tab recomputes; this also happens while FrmMain_Load walks the tabs.
        /// </summary>
        private void TabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TabMain.TabPages[TabMain.SelectedIndex] == TPFigure)
            {
                BtnComputeData_Click(sender, e);
            }
        }

        /// <summary>
        /// Panel width saved while the viewer is hidden; the initial value is used only until the
        /// first hide.
        /// </summary>
        private int pnlMainWidth = 500;
        /// <summary>
        /// Hiding the viewer stores PnlMain's width and widens the panel to the form width less 50;
        /// showing the viewer restores the stored width.
        /// </summary>
        private void BtnGraphicToggle_Click(object sender, EventArgs e)
        {
            bool v = !PanelUnity.Visible;

            PanelUnity.Visible = v;
            if (!v)
            {
                pnlMainWidth = PnlMain.Width;
                PnlMain.Width = Width - 50;
            }
            else
            {
                PnlMain.Width = pnlMainWidth;
            }
        }

        /// <summary>
        /// Selects radius mode, the same as F3.
        /// </summary>
        private void BtnPMInput_Click(object sender, EventArgs e)
        {
            GVFigure_SetSegmentEditMode(SegmentEditMode.Radius);
        }

        /// <summary>
        /// Fills the plus and minus transition codes with fixed strings; their change events mark
        /// the project dirty.
        /// </summary>
        private void BtnPushPull_Click(object sender, EventArgs e)
        {
            TxtMachinePlus.Text = "M54;M57";
            TxtMachineMinus.Text = "M55;M56";
        }

        /// <summary>
        /// Presets transfer method 2 and paths under the &lt;userdocs&gt; macro, which
        /// Functions.ApplyFilenameMacro expands when GUI_SendGCode runs.
        /// </summary>
        private void BtnDefaultScriptSetting_Click(object sender, EventArgs e)
        {
            TxtMachineTransMethod.Text = "2";
            TxtMachineTransScript.Text = @"<userdocs>\BendShape\Config\upload.bat";
            TxtMachineSendFileName.Text = @"<userdocs>\BendShape\Data\10";

        }

        /// <summary>
        /// Presets method 1, for which GUI_SendGCode only writes the send file.
        /// </summary>
        private void BtnNCExpSetting_Click(object sender, EventArgs e)
        {
            TxtMachineTransMethod.Text = "1";
            TxtMachineSendFileName.Text = @"<userdocs>\BendShape\Data\send_nc.txt";

        }
    }
}
