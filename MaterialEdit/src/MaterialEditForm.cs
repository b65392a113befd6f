/*
 * Edits one bend material, held in Bm, through three grids: a name/value memo sheet and two
 * radius/axis tables, one for the minus side and one for the plus side. On load, InitGrid creates
 * an empty material and formats the sheets, then BendMaterialToGrid writes the material into the
 * sheets. A command-line argument or the Load button replaces Bm from a file and redraws the
 * sheets. Saving first ends any cell edit, then BendMaterialFromGrid checks the grids and copies
 * them back into Bm. The file is written, and the grids are redrawn so they show the sorted,
 * formatted values. The worksheet fields are set in InitGrid, and every handler after it depends
 * on them.
 */
using unvell.ReoGrid.Formula;
using System;
using System.Windows.Forms;
using unvell.ReoGrid;
using unvell.ReoGrid.DataFormat;
using unvell.ReoGrid.CellTypes;

namespace MaterialEdit
{
	public partial class MaterialEditForm : Form
	{
		/// <summary>
		/// Supplies the extension, description and initial-folder delegate used to set up both file
		/// dialogs.
		/// </summary>
		private readonly BendData.CBendFolder BendFolder = new BendData.CBendFolder();
		private Worksheet WsMemo;
		private Worksheet WsPlusData;
		private Worksheet WsMinusData;
		/// <summary>
		/// The material being edited; it is replaced on load and read and written by the grid
		/// conversions.
		/// </summary>
		BendData.CBendMaterial Bm;
		/// <summary>
		/// Empty means no file has been chosen yet, so Save falls through to Save As.
		/// </summary>
		private string __CurrentFileName = "";
		public void SetCurrentFilename(string filename)
		{
			__CurrentFileName = filename;
			this.Text = "Material編集:" + filename;
		}

		public MaterialEditForm()
		{
			InitializeComponent();
		}

		private void MaterialEditForm_Load(object sender, EventArgs e)
		{
			this.InitGrid();

			// コマンドライン引数
			string[] args = System.Environment.GetCommandLineArgs();
			// args[0] is the program path; the file to open is args[1].
			if (args.Length > 1)
			{
				string filename = args[1];
				LoadFromFile(filename);
			}
		}

		/// <summary>
		/// The memo sheet has a fixed 30 rows. Column 0 holds read-only labels and column 1 the
		/// editable values, and BendMaterialToGrid writes each entry at row DNum - 1.
		/// </summary>
		private void InitMemoWorksheet(Worksheet ws)
		{
			int row_count = 30;
			ws.Resize(row_count, 2);

			ws.ColumnHeaders[0].Text = "項目";
			ws.ColumnHeaders[1].Text = "設定値";

			ws.SetColumnsWidth(0, 2, 250);

			RangePosition rp0 = new RangePosition(0, 0, row_count, 1);
			ws.SetRangeDataFormat(rp0, CellDataFormatFlag.Text, null);
			ws.SetRangeStyles(rp0, new WorksheetRangeStyle() { Flag = PlainStyleFlag.HorizontalAlign, HAlign = ReoGridHorAlign.Right });

			RangePosition rp1 = new RangePosition(0, 1, row_count, 1);
			ws.SetRangeDataFormat(rp1, CellDataFormatFlag.Text, null);
			ws.SetRangeStyles(rp1, new WorksheetRangeStyle() { Flag = PlainStyleFlag.HorizontalAlign, HAlign = ReoGridHorAlign.Left });

			RangePosition rp;
			for (int i = 0; i < row_count; i++)
			{
				ws.Cells[i, 0].IsReadOnly = true;
				ws.RowHeaders[i].Height = 30;
			}
			rp = new RangePosition(0, 0, row_count, 2);
			ws.SetRangeStyles(rp, new WorksheetRangeStyle() { Flag = PlainStyleFlag.FontSize, FontSize = 14 });

		}

		/// <summary>
		/// Never makes fewer than 10 rows; a 3-entry table gives 10 rows, and GridToTable skips the
		/// 7 blank ones. Every cell is reset to "", so a redraw leaves no values from a longer
		/// earlier table.
		/// </summary>
		private void InitDataWorksheet(Worksheet ws, int row_count)
		{
			if (row_count < 10)
			{
				row_count = 10;
			}


			ws.Resize(row_count, 2);
			ClearGridWorksheet(ws, 0, 2, 0, row_count);

			RangePosition rp = new RangePosition(0, 0, row_count, 2);

			ws.ColumnHeaders[0].Text = "図形半径(mm)";
			ws.ColumnHeaders[1].Text = "加工軸指令";

			ws.SetColumnsWidth(0, 2, 250);

			// Text format keeps typed values as strings, which GetDoubleValue parses.
			ws.SetRangeDataFormat(rp, CellDataFormatFlag.Text, null);
			ws.SetRangeStyles(rp, new WorksheetRangeStyle() { Flag = PlainStyleFlag.HorizontalAlign, HAlign = ReoGridHorAlign.Right });
			ws.SetRangeStyles(rp, new WorksheetRangeStyle() { Flag = PlainStyleFlag.FontSize, FontSize = 14 });
			
			for (int i = 0; i < row_count; i++)
			{
				ws.RowHeaders[i].Height = 30;
			}
		}


		/// <summary>
		/// The data sheets start at 1000 rows, but BendMaterialToGrid then re-inits each one to its
		/// table's count, with a floor of 10.
		/// </summary>
		private void InitGrid()
		{
			Bm = new BendData.CBendMaterial();

			WsMemo = this.GridMemo.Worksheets[0];
			WsPlusData = this.GridPlus.Worksheets[0];
			WsMinusData = GridMinus.Worksheets[0];

			InitMemoWorksheet(WsMemo);
			InitDataWorksheet(WsPlusData, 1000);
			InitDataWorksheet(WsMinusData, 1000);
			BendMaterialToGrid();
		}

		/// <summary>
		/// Returns null if no known tab is selected; callers use the result without a check.
		/// </summary>
		private Worksheet GetWorksheet()
		{
			if (this.TabControl.SelectedTab == this.TabMemo)
			{
				return WsMemo;
			}
			if (this.TabControl.SelectedTab == this.TabPlus)
			{
				return WsPlusData;
			}
			if (this.TabControl.SelectedTab == this.TabMinus)
			{
				return WsMinusData;
			}
			return null;
		}

		/// <summary>
		/// Inserts as many blank rows as the selection spans, above the selection's first row.
		/// </summary>
		private void BtnInsert_Click(object sender, EventArgs e)
		{
			if(this.TabControl.SelectedTab == this.TabMemo)
			{
				MessageBox.Show("このシートでは無効です。");
				return;
			}
			var Ws = GetWorksheet();
			int row = Ws.SelectionRange.Row;
			int rowCount = Ws.SelectionRange.Rows;
			Ws.InsertRows(row, rowCount);
		}

		private void BtnDelete_Click(object sender, EventArgs e)
		{
			if (this.TabControl.SelectedTab == this.TabMemo)
			{
				MessageBox.Show("このシートでは無効です。");
				return;
			}
			var Ws = GetWorksheet();
			int row = Ws.SelectionRange.Row;
			int rowCount = Ws.SelectionRange.Rows;
			Ws.DeleteRows(row, rowCount);
		}

		/// <summary>
		/// Writes "" rather than null; GridToTable treats either one as a blank cell and skips the
		/// row.
		/// </summary>
		private void ClearGridWorksheet(Worksheet ws, int col, int col_count, int row, int row_count)
		{
			for (int r = row; r < row + row_count; r++)
			{
				for (int c = col; c < col + col_count; c++)
				{
					ws.Cells[r, c].Data = "";
				}
			}
		}

		private void BtnClear_Click(object sender, EventArgs e)
		{
			if (this.TabControl.SelectedTab == this.TabMemo)
			{
				MessageBox.Show("このシートでは無効です。");
				return;
			}
			var ws = GetWorksheet();
			int row = ws.SelectionRange.Row;
			int rowCount = ws.SelectionRange.Rows;
			int col = ws.SelectionRange.Col;
			int colCount = ws.SelectionRange.Cols;
			this.ClearGridWorksheet(ws, col, colCount, row, rowCount);
		}

		/// <summary>
		/// InitialFolder is a delegate and is called only when it is set. The filter is the
		/// description plus a pattern, so Desc "X" with Ext "y" gives "X| *.y".
		/// </summary>
		private void SetFileDialog(FileDialog fd, string title, BendData.ExtDesc extDesc)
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

		/// <summary>
		/// The current file name is updated only after the load call returns, and then the sheets
		/// are redrawn.
		/// </summary>
		private void LoadFromFile(string filename)
		{
			this.Bm = null;
			this.Bm = BendData.CBendMaterial.New_LoadFromFile(filename);
			this.SetCurrentFilename(filename);
			BendMaterialToGrid();
		}

		private void BtnLoad_Click(object sender, EventArgs e)
		{
			this.SetFileDialog(this.OpenFileDialog, "素材ファイルのロード", BendFolder.ExtMaterial());
			if (this.OpenFileDialog.ShowDialog() == DialogResult.OK)
			{
				string filename = this.OpenFileDialog.FileName;
				LoadFromFile(filename);
			}
		}

		/// <summary>
		/// Memo entries go to rows by their DNum. Each table re-inits its sheet to its own size and
		/// writes values with four decimals, so 12.5 becomes "12.5000".
		/// </summary>
		private void BendMaterialToGrid()
		{
			void MaterialMemo(Worksheet ws)
			{
				var mds = new BendData.CMaterialDataSource();
				mds.GetFromMaterial(Bm);
				foreach (var mde in mds)
				{
					ws.Cells[mde.DNum - 1, 0].Data = mde.DName;
					ws.Cells[mde.DNum - 1, 1].Data = mde.DVal;
				}
			};

			void TableToGrid(BendData.CRadiusAxisTable table, Worksheet ws)
			{
				this.InitDataWorksheet(ws, table.Count);
				for (int i = 0; i < table.Count; i++)
				{
					ws.Cells[i, 0].Data = string.Format("{0:F4}", table[i].Radius);
					ws.Cells[i, 1].Data = string.Format("{0:F4}", table[i].AxisValue);
				}
			};
			MaterialMemo(WsMemo);
			TableToGrid(Bm.Table_M, WsMinusData);
			TableToGrid(Bm.Table_P, WsPlusData);

			return;
		}
		private bool BendMaterialFromGrid()
		{
			// A fresh material is used only to get the list of entries and their DNum rows. Each
			// value is read from column 1, with null becoming "", then copied into Bm.
			void GridToMemo(Worksheet ws)
			{
				var mds = new BendData.CMaterialDataSource();
				mds.GetFromMaterial(new BendData.CBendMaterial());
				foreach (var mde in mds)
				{
					mde.DVal = ws.Cells[mde.DNum - 1, 1].Data?.ToString() ?? "";
				}
				mds.SetToMaterial(Bm);
			};

			// Two passes: every row is checked before the table is cleared, so one bad cell leaves
			// this table unchanged. A row is skipped when either of its cells is null or empty, as
			// the cleared cells are.
			void GridToTable(Worksheet ws, BendData.CRadiusAxisTable table)
			{
				// 数値データチェック
				for (int row = 0; row < ws.RowCount; row++)
				{
					object o0 = ws.Cells[row, 0].Data;
					object o1 = ws.Cells[row, 1].Data;
					if (!string.IsNullOrEmpty(o0?.ToString()) && !string.IsNullOrEmpty(o1?.ToString()))
					{
						try
						{
							if (!MaterialEditForm.GetDoubleValue(o0, out var v0))
							{
								throw new Exception($"1列目変換エラー");
							}
							if (!MaterialEditForm.GetDoubleValue(o1, out var v1))
							{
								throw new Exception($"2列目変換エラー");
							}
						}
						catch (Exception e)
						{
							throw new Exception($"WS={ws.Name} / {row + 1}行目のデータにエラーがあります。/ {e.Message}");
						}
					}
				}

				table.Clear();
				for (int row = 0; row < ws.RowCount; row++)
				{
					object o0 = ws.Cells[row, 0].Data;
					object o1 = ws.Cells[row, 1].Data;
					if (!string.IsNullOrEmpty(o0?.ToString()) && !string.IsNullOrEmpty(o1?.ToString()))
					{
						// The first pass has already shown that both cells convert, so the results
						// are not checked here.
						MaterialEditForm.GetDoubleValue(o0, out var v0);
						MaterialEditForm.GetDoubleValue(o1, out var v1);
						table.Add(new BendData.CRadiusAxis(v0, v1));
					}
				}
			};

			// Runs in order: memo, minus, then plus. An error in the plus sheet is reported after
			// the memo and minus table have already been written into Bm.
			try
			{
				GridToMemo(WsMemo);
				GridToTable(WsMinusData, Bm.Table_M);
				GridToTable(WsPlusData, Bm.Table_P);
				Bm.Table_M.SortRadius();
				Bm.Table_P.SortRadius();
				// A pin gap below 0.001, including 0, is replaced with 16.0.
				if(Bm.BendPinGap < 0.001)
				{
					Bm.BendPinGap = 16.0;
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
				return false;
			}
			return true;


		}

		private void BtnSave_Click(object sender, EventArgs e)
		{
			// Ends the current cell edit so typed text is in the cell's Data before it is read.
			this.GetWorksheet().EndEdit(EndEditReason.NormalFinish);
			if (__CurrentFileName == "")
			{
				this.BtnSaveAs_Click(sender,e);
				return;
			}
			if (this.BendMaterialFromGrid())
			{
				Bm.SaveToFile(__CurrentFileName);
				// Redrawing shows the table as sorted and reformatted by the conversion.
				this.BendMaterialToGrid();
			}
		}

		/// <summary>
		/// The dialog comes before the conversion, so cancelling leaves Bm and the current file
		/// name unchanged.
		/// </summary>
		private void BtnSaveAs_Click(object sender, EventArgs e)
		{
			GetWorksheet().EndEdit(EndEditReason.NormalFinish);

			this.SetFileDialog(this.SaveFileDialog, "素材ファイルに保存", BendFolder.ExtMaterial());
			if (this.SaveFileDialog.ShowDialog() == DialogResult.OK)
			{
				if (BendMaterialFromGrid())
				{
					string filename = this.SaveFileDialog.FileName;
					Bm.SaveToFile(filename);
					this.SetCurrentFilename(filename);
					this.BendMaterialToGrid();
				}
			}
		}

		private void MaterialEditForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// 終了時にセルの編集状態を強制的に終了（終了時にこれが出来ていないとエラーを投げる）
			this.WsMemo.EndEdit(EndEditReason.NormalFinish);
			// The minus sheet is also ended, because an unsaved edit may be open on any of the
			// three sheets.
			this.WsPlusData.EndEdit(EndEditReason.NormalFinish);
			this.WsMinusData.EndEdit(EndEditReason.NormalFinish);

			// The worksheet fields are cleared once their edits are ended.
			this.WsMemo = null;
			this.WsPlusData = null;
			this.WsMinusData = null;


		}

		/// <summary>
		/// Selects tab 1, then tab 2, then tab 0, so each page is selected once after the form is
		/// shown, ending on the memo tab.
		/// </summary>
		private void MaterialEditForm_Shown(object sender, EventArgs e)
		{
				this.TabControl.SelectedIndex = 1;
				this.TabControl.SelectedIndex = 2;
				this.TabControl.SelectedIndex = 0;
		}

		/// <summary>
		/// Accepts only a double or a string; any other type, such as an int, gives false with
		/// value 0. Strings go through double.Parse in the current culture, so "1.5" gives 1.5.
		/// Text such as "abc" throws, and GridToTable's first pass catches that and reports it with
		/// the sheet name and row.
		/// </summary>
		internal static bool GetDoubleValue(object obj, out double value)
		{
			value = 0;
			if (obj == null)
			{
				return false;
			}
			Type type = obj.GetType();
			if (type.Equals(typeof(double)))
			{
				value = (double)obj;
				return true;
			}
			if (type.Equals(typeof(string)))
			{
				value = double.Parse((string)obj);
				return true;
			}
			return false;
		}
	}
}
