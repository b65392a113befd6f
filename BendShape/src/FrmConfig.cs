/*
 * Dialog that reads the config folder, data folder and developer mode from CBendRegistry when it
 * opens and writes all three back on OK; Cancel writes nothing.
 */
using BendData;
using System;
using System.Windows.Forms;

namespace BendShape
{
    /// <summary>
    /// 設定: 設定フォルダ・データフォルダ・開発モード（レジストリに保存）
    /// </summary>
    public partial class FrmConfig : Form
    {
        public FrmConfig()
        {
            InitializeComponent();
            TxtConfigFolder.Text = CBendRegistry.GetConfigFolder();
            TxtDataFolder.Text = CBendRegistry.GetDataFolder();
            CbxDevMode.Checked = CBendRegistry.IsDevMode();
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Runs on OK before the dialog closes, and stores the text exactly as typed.
            CBendRegistry.SetConfigFolder(TxtConfigFolder.Text);
            CBendRegistry.SetDataFolder(TxtDataFolder.Text);
            CBendRegistry.SetDevMode(CbxDevMode.Checked);
        }
    }
}
