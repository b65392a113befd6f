using System.Windows.Forms;

namespace BendShape
{
    partial class FrmEditSelected
    {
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

        private void InitializeComponent()
        {
            this.LblMaterial = new System.Windows.Forms.Label();
            this.RbSelectedRow = new System.Windows.Forms.RadioButton();
            this.RbSameCADIndex = new System.Windows.Forms.RadioButton();
            this.RbSameRadius = new System.Windows.Forms.RadioButton();
            this.CbxFixR = new System.Windows.Forms.CheckBox();
            this.CbxAddR = new System.Windows.Forms.CheckBox();
            this.NumR = new System.Windows.Forms.NumericUpDown();
            this.CbxFixL = new System.Windows.Forms.CheckBox();
            this.CbxAddL = new System.Windows.Forms.CheckBox();
            this.NumL = new System.Windows.Forms.NumericUpDown();
            this.CbxFixAddA = new System.Windows.Forms.CheckBox();
            this.NumA = new System.Windows.Forms.NumericUpDown();
            this.BtnOK = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LblMaterial
            // 
            this.LblMaterial.Location = new System.Drawing.Point(12, 9);
            this.LblMaterial.Size = new System.Drawing.Size(400, 20);
            // 
            // RbSelectedRow / RbSameCADIndex / RbSameRadius
            // 
            this.RbSelectedRow.Checked = true;
            this.RbSelectedRow.Location = new System.Drawing.Point(12, 35);
            this.RbSelectedRow.Size = new System.Drawing.Size(120, 24);
            this.RbSelectedRow.Text = "選択行";
            this.RbSameCADIndex.Location = new System.Drawing.Point(140, 35);
            this.RbSameCADIndex.Size = new System.Drawing.Size(130, 24);
            this.RbSameCADIndex.Text = "同じCAD番号";
            this.RbSameRadius.Location = new System.Drawing.Point(280, 35);
            this.RbSameRadius.Size = new System.Drawing.Size(130, 24);
            this.RbSameRadius.Text = "同じ半径";
            // 
            // CbxFixR / CbxAddR / NumR
            // 
            this.CbxFixR.Location = new System.Drawing.Point(12, 70);
            this.CbxFixR.Size = new System.Drawing.Size(120, 24);
            this.CbxFixR.Text = "FIX 半径R";
            this.CbxAddR.Location = new System.Drawing.Point(140, 70);
            this.CbxAddR.Size = new System.Drawing.Size(120, 24);
            this.CbxAddR.Text = "加算値";
            this.NumR.DecimalPlaces = 3;
            this.NumR.Location = new System.Drawing.Point(280, 70);
            this.NumR.Maximum = new decimal(100000);
            this.NumR.Minimum = new decimal(-100000);
            this.NumR.Size = new System.Drawing.Size(120, 24);
            // 
            // CbxFixL / CbxAddL / NumL
            // 
            this.CbxFixL.Location = new System.Drawing.Point(12, 100);
            this.CbxFixL.Size = new System.Drawing.Size(120, 24);
            this.CbxFixL.Text = "FIX 長さL";
            this.CbxAddL.Location = new System.Drawing.Point(140, 100);
            this.CbxAddL.Size = new System.Drawing.Size(120, 24);
            this.CbxAddL.Text = "加算値";
            this.NumL.DecimalPlaces = 3;
            this.NumL.Location = new System.Drawing.Point(280, 100);
            this.NumL.Maximum = new decimal(100000);
            this.NumL.Minimum = new decimal(-100000);
            this.NumL.Size = new System.Drawing.Size(120, 24);
            // 
            // CbxFixAddA / NumA
            // 
            this.CbxFixAddA.Location = new System.Drawing.Point(12, 130);
            this.CbxFixAddA.Size = new System.Drawing.Size(250, 24);
            this.CbxFixAddA.Text = "A軸加算値";
            this.NumA.DecimalPlaces = 3;
            this.NumA.Location = new System.Drawing.Point(280, 130);
            this.NumA.Maximum = new decimal(100000);
            this.NumA.Minimum = new decimal(-100000);
            this.NumA.Size = new System.Drawing.Size(120, 24);
            // 
            // BtnOK / BtnCancel
            // 
            this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOK.Location = new System.Drawing.Point(200, 170);
            this.BtnOK.Size = new System.Drawing.Size(100, 30);
            this.BtnOK.Text = "OK";
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(310, 170);
            this.BtnCancel.Size = new System.Drawing.Size(100, 30);
            this.BtnCancel.Text = "Cancel";
            // 
            // FrmEditSelected
            // 
            this.AcceptButton = this.BtnOK;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(424, 212);
            this.Controls.AddRange(new Control[] { this.LblMaterial, this.RbSelectedRow, this.RbSameCADIndex, this.RbSameRadius,
                this.CbxFixR, this.CbxAddR, this.NumR, this.CbxFixL, this.CbxAddL, this.NumL, this.CbxFixAddA, this.NumA,
                this.BtnOK, this.BtnCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "選択 修正";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label LblMaterial;
        private System.Windows.Forms.RadioButton RbSelectedRow;
        private System.Windows.Forms.RadioButton RbSameCADIndex;
        private System.Windows.Forms.RadioButton RbSameRadius;
        private System.Windows.Forms.CheckBox CbxFixR;
        private System.Windows.Forms.CheckBox CbxAddR;
        private System.Windows.Forms.NumericUpDown NumR;
        private System.Windows.Forms.CheckBox CbxFixL;
        private System.Windows.Forms.CheckBox CbxAddL;
        private System.Windows.Forms.NumericUpDown NumL;
        private System.Windows.Forms.CheckBox CbxFixAddA;
        private System.Windows.Forms.NumericUpDown NumA;
        private System.Windows.Forms.Button BtnOK;
        private System.Windows.Forms.Button BtnCancel;
    }
}
