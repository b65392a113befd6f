using System.Windows.Forms;

namespace BendShape
{
    partial class FrmConfig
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
            this.label1 = new System.Windows.Forms.Label();
            this.TxtConfigFolder = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.TxtDataFolder = new System.Windows.Forms.TextBox();
            this.CbxDevMode = new System.Windows.Forms.CheckBox();
            this.BtnOK = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1 / TxtConfigFolder
            // 
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Size = new System.Drawing.Size(110, 20);
            this.label1.Text = "設定フォルダ";
            this.TxtConfigFolder.Location = new System.Drawing.Point(130, 12);
            this.TxtConfigFolder.Size = new System.Drawing.Size(400, 24);
            // 
            // label2 / TxtDataFolder
            // 
            this.label2.Location = new System.Drawing.Point(12, 48);
            this.label2.Size = new System.Drawing.Size(110, 20);
            this.label2.Text = "データフォルダ";
            this.TxtDataFolder.Location = new System.Drawing.Point(130, 45);
            this.TxtDataFolder.Size = new System.Drawing.Size(400, 24);
            // 
            // CbxDevMode
            // 
            this.CbxDevMode.Location = new System.Drawing.Point(130, 78);
            this.CbxDevMode.Size = new System.Drawing.Size(200, 24);
            this.CbxDevMode.Text = "開発モード";
            // 
            // BtnOK / BtnCancel
            // 
            this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOK.Location = new System.Drawing.Point(320, 115);
            this.BtnOK.Size = new System.Drawing.Size(100, 30);
            this.BtnOK.Text = "OK";
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(430, 115);
            this.BtnCancel.Size = new System.Drawing.Size(100, 30);
            this.BtnCancel.Text = "Cancel";
            // 
            // FrmConfig
            // 
            this.AcceptButton = this.BtnOK;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(544, 157);
            this.Controls.AddRange(new Control[] { this.label1, this.TxtConfigFolder, this.label2, this.TxtDataFolder,
                this.CbxDevMode, this.BtnOK, this.BtnCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Config";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TxtConfigFolder;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox TxtDataFolder;
        private System.Windows.Forms.CheckBox CbxDevMode;
        private System.Windows.Forms.Button BtnOK;
        private System.Windows.Forms.Button BtnCancel;
    }
}
