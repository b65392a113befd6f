namespace MaterialEdit
{
	partial class MaterialEditForm
	{
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナーで生成されたコード

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.PnlTop = new System.Windows.Forms.Panel();
			this.BtnClear = new System.Windows.Forms.Button();
			this.BtnDelete = new System.Windows.Forms.Button();
			this.BtnInsert = new System.Windows.Forms.Button();
			this.BtnSaveAs = new System.Windows.Forms.Button();
			this.BtnSave = new System.Windows.Forms.Button();
			this.BtnLoad = new System.Windows.Forms.Button();
			this.OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.TabControl = new System.Windows.Forms.TabControl();
			this.TabMemo = new System.Windows.Forms.TabPage();
			this.GridMemo = new unvell.ReoGrid.ReoGridControl();
			this.TabPlus = new System.Windows.Forms.TabPage();
			this.GridPlus = new unvell.ReoGrid.ReoGridControl();
			this.TabMinus = new System.Windows.Forms.TabPage();
			this.GridMinus = new unvell.ReoGrid.ReoGridControl();
			this.PnlTop.SuspendLayout();
			this.TabControl.SuspendLayout();
			this.TabMemo.SuspendLayout();
			this.TabPlus.SuspendLayout();
			this.TabMinus.SuspendLayout();
			this.SuspendLayout();
			// 
			// PnlTop
			// 
			this.PnlTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.PnlTop.Controls.Add(this.BtnClear);
			this.PnlTop.Controls.Add(this.BtnDelete);
			this.PnlTop.Controls.Add(this.BtnInsert);
			this.PnlTop.Controls.Add(this.BtnSaveAs);
			this.PnlTop.Controls.Add(this.BtnSave);
			this.PnlTop.Controls.Add(this.BtnLoad);
			this.PnlTop.Location = new System.Drawing.Point(2, 0);
			this.PnlTop.Name = "PnlTop";
			this.PnlTop.Size = new System.Drawing.Size(798, 37);
			this.PnlTop.TabIndex = 0;
			// 
			// BtnClear
			// 
			this.BtnClear.Location = new System.Drawing.Point(491, 3);
			this.BtnClear.Name = "BtnClear";
			this.BtnClear.Size = new System.Drawing.Size(78, 33);
			this.BtnClear.TabIndex = 5;
			this.BtnClear.Text = "Clear";
			this.BtnClear.UseVisualStyleBackColor = true;
			this.BtnClear.Click += new System.EventHandler(this.BtnClear_Click);
			// 
			// BtnDelete
			// 
			this.BtnDelete.Location = new System.Drawing.Point(407, 3);
			this.BtnDelete.Name = "BtnDelete";
			this.BtnDelete.Size = new System.Drawing.Size(78, 33);
			this.BtnDelete.TabIndex = 4;
			this.BtnDelete.Text = "Delete";
			this.BtnDelete.UseVisualStyleBackColor = true;
			this.BtnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
			// 
			// BtnInsert
			// 
			this.BtnInsert.Location = new System.Drawing.Point(323, 3);
			this.BtnInsert.Name = "BtnInsert";
			this.BtnInsert.Size = new System.Drawing.Size(78, 33);
			this.BtnInsert.TabIndex = 3;
			this.BtnInsert.Text = "Insert";
			this.BtnInsert.UseVisualStyleBackColor = true;
			this.BtnInsert.Click += new System.EventHandler(this.BtnInsert_Click);
			// 
			// BtnSaveAs
			// 
			this.BtnSaveAs.Location = new System.Drawing.Point(181, 3);
			this.BtnSaveAs.Name = "BtnSaveAs";
			this.BtnSaveAs.Size = new System.Drawing.Size(78, 33);
			this.BtnSaveAs.TabIndex = 2;
			this.BtnSaveAs.Text = "Save As";
			this.BtnSaveAs.UseVisualStyleBackColor = true;
			this.BtnSaveAs.Click += new System.EventHandler(this.BtnSaveAs_Click);
			// 
			// BtnSave
			// 
			this.BtnSave.Location = new System.Drawing.Point(97, 3);
			this.BtnSave.Name = "BtnSave";
			this.BtnSave.Size = new System.Drawing.Size(78, 33);
			this.BtnSave.TabIndex = 1;
			this.BtnSave.Text = "Save";
			this.BtnSave.UseVisualStyleBackColor = true;
			this.BtnSave.Click += new System.EventHandler(this.BtnSave_Click);
			// 
			// BtnLoad
			// 
			this.BtnLoad.Location = new System.Drawing.Point(13, 3);
			this.BtnLoad.Name = "BtnLoad";
			this.BtnLoad.Size = new System.Drawing.Size(78, 33);
			this.BtnLoad.TabIndex = 0;
			this.BtnLoad.Text = "Load";
			this.BtnLoad.UseVisualStyleBackColor = true;
			this.BtnLoad.Click += new System.EventHandler(this.BtnLoad_Click);
			// 
			// TabControl
			// 
			this.TabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.TabControl.Controls.Add(this.TabMemo);
			this.TabControl.Controls.Add(this.TabPlus);
			this.TabControl.Controls.Add(this.TabMinus);
			this.TabControl.Font = new System.Drawing.Font("ＭＳ ゴシック", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.TabControl.Location = new System.Drawing.Point(2, 42);
			this.TabControl.Name = "TabControl";
			this.TabControl.SelectedIndex = 0;
			this.TabControl.Size = new System.Drawing.Size(798, 407);
			this.TabControl.TabIndex = 2;
			// 
			// TabMemo
			// 
			this.TabMemo.Controls.Add(this.GridMemo);
			this.TabMemo.Location = new System.Drawing.Point(4, 29);
			this.TabMemo.Name = "TabMemo";
			this.TabMemo.Padding = new System.Windows.Forms.Padding(3);
			this.TabMemo.Size = new System.Drawing.Size(790, 374);
			this.TabMemo.TabIndex = 0;
			this.TabMemo.Text = "素材情報";
			this.TabMemo.UseVisualStyleBackColor = true;
			// 
			// GridMemo
			// 
			this.GridMemo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.GridMemo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.GridMemo.ColumnHeaderContextMenuStrip = null;
			this.GridMemo.LeadHeaderContextMenuStrip = null;
			this.GridMemo.Location = new System.Drawing.Point(0, 0);
			this.GridMemo.Name = "GridMemo";
			this.GridMemo.RowHeaderContextMenuStrip = null;
			this.GridMemo.Script = null;
			this.GridMemo.SheetTabContextMenuStrip = null;
			this.GridMemo.SheetTabNewButtonVisible = true;
			this.GridMemo.SheetTabVisible = false;
			this.GridMemo.SheetTabWidth = 269;
			this.GridMemo.ShowScrollEndSpacing = true;
			this.GridMemo.Size = new System.Drawing.Size(790, 371);
			this.GridMemo.TabIndex = 2;
			this.GridMemo.Text = "reoGridControl1";
			// 
			// TabPlus
			// 
			this.TabPlus.Controls.Add(this.GridPlus);
			this.TabPlus.Location = new System.Drawing.Point(4, 29);
			this.TabPlus.Name = "TabPlus";
			this.TabPlus.Padding = new System.Windows.Forms.Padding(3);
			this.TabPlus.Size = new System.Drawing.Size(790, 374);
			this.TabPlus.TabIndex = 1;
			this.TabPlus.Text = "＋側データ";
			this.TabPlus.UseVisualStyleBackColor = true;
			// 
			// GridPlus
			// 
			this.GridPlus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.GridPlus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.GridPlus.ColumnHeaderContextMenuStrip = null;
			this.GridPlus.LeadHeaderContextMenuStrip = null;
			this.GridPlus.Location = new System.Drawing.Point(0, 2);
			this.GridPlus.Name = "GridPlus";
			this.GridPlus.RowHeaderContextMenuStrip = null;
			this.GridPlus.Script = null;
			this.GridPlus.SheetTabContextMenuStrip = null;
			this.GridPlus.SheetTabNewButtonVisible = true;
			this.GridPlus.SheetTabVisible = false;
			this.GridPlus.SheetTabWidth = 269;
			this.GridPlus.ShowScrollEndSpacing = true;
			this.GridPlus.Size = new System.Drawing.Size(790, 371);
			this.GridPlus.TabIndex = 3;
			this.GridPlus.Text = "reoGridControl1";
			// 
			// TabMinus
			// 
			this.TabMinus.Controls.Add(this.GridMinus);
			this.TabMinus.Location = new System.Drawing.Point(4, 29);
			this.TabMinus.Name = "TabMinus";
			this.TabMinus.Size = new System.Drawing.Size(790, 374);
			this.TabMinus.TabIndex = 2;
			this.TabMinus.Text = "－側データ";
			this.TabMinus.UseVisualStyleBackColor = true;
			// 
			// GridMinus
			// 
			this.GridMinus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.GridMinus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.GridMinus.ColumnHeaderContextMenuStrip = null;
			this.GridMinus.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.GridMinus.LeadHeaderContextMenuStrip = null;
			this.GridMinus.Location = new System.Drawing.Point(0, 2);
			this.GridMinus.Name = "GridMinus";
			this.GridMinus.RowHeaderContextMenuStrip = null;
			this.GridMinus.Script = null;
			this.GridMinus.SheetTabContextMenuStrip = null;
			this.GridMinus.SheetTabNewButtonVisible = true;
			this.GridMinus.SheetTabVisible = false;
			this.GridMinus.SheetTabWidth = 269;
			this.GridMinus.ShowScrollEndSpacing = true;
			this.GridMinus.Size = new System.Drawing.Size(790, 371);
			this.GridMinus.TabIndex = 4;
			this.GridMinus.Text = "reoGridControl1";
			// 
			// MaterialEditForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(800, 450);
			this.Controls.Add(this.TabControl);
			this.Controls.Add(this.PnlTop);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Name = "MaterialEditForm";
			this.Text = "Material編集";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MaterialEditForm_FormClosing);
			this.Load += new System.EventHandler(this.MaterialEditForm_Load);
			this.Shown += new System.EventHandler(this.MaterialEditForm_Shown);
			this.PnlTop.ResumeLayout(false);
			this.TabControl.ResumeLayout(false);
			this.TabMemo.ResumeLayout(false);
			this.TabPlus.ResumeLayout(false);
			this.TabMinus.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel PnlTop;
		private System.Windows.Forms.Button BtnSaveAs;
		private System.Windows.Forms.Button BtnSave;
		private System.Windows.Forms.Button BtnLoad;
		private System.Windows.Forms.Button BtnClear;
		private System.Windows.Forms.Button BtnDelete;
		private System.Windows.Forms.Button BtnInsert;
		private System.Windows.Forms.OpenFileDialog OpenFileDialog;
		private System.Windows.Forms.SaveFileDialog SaveFileDialog;
		private System.Windows.Forms.TabControl TabControl;
		private System.Windows.Forms.TabPage TabMemo;
		private unvell.ReoGrid.ReoGridControl GridMemo;
		private System.Windows.Forms.TabPage TabPlus;
		private unvell.ReoGrid.ReoGridControl GridPlus;
		private System.Windows.Forms.TabPage TabMinus;
		private unvell.ReoGrid.ReoGridControl GridMinus;
	}
}
