/*
 * Message-only wait form with no close box and no logic of its own.
 */
using System.Windows.Forms;

namespace BendShape
{
    /// <summary>
    /// Gコード生成中に表示する「お待ちください」フォーム（モードレス）
    /// </summary>
    public partial class FrmWait : Form
    {
        public FrmWait()
        {
            InitializeComponent();
        }
    }
}
