namespace BendShape
{
    partial class FrmWait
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
            this.LblWait = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LblWait
            // 
            this.LblWait.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LblWait.Text = "処理中です。しばらくお待ちください...";
            this.LblWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmWait
            // 
            this.ClientSize = new System.Drawing.Size(320, 80);
            this.ControlBox = false;
            this.Controls.Add(this.LblWait);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "BendShape";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label LblWait;
    }
}
