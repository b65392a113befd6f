/*
 * Dialog that shows the material's file name and title and, on OK, copies its radio buttons, check
 * boxes and numbers into Data for the caller; after Cancel, Data keeps its defaults.
 */
using BendData;
using System;
using System.Windows.Forms;

namespace BendShape
{
    /// <summary>
    /// 選択された行の FIX R / FIX L / A軸加算値 をまとめて修正するダイアログ
    /// </summary>
    public partial class FrmEditSelected : Form
    {
        public CEditSelectedData Data = new CEditSelectedData();

        public FrmEditSelected(CBendMaterial material)
        {
            InitializeComponent();
            LblMaterial.Text = "素材: " + material.Desc.FileName + " " + material.Desc.D_Title;
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Same CAD index is tested first, then same radius; if neither is checked the mode is
            // the selected row.
            Data.SelectionMode = RbSameCADIndex.Checked ? CSelectionMode.SameCADIndex
                : RbSameRadius.Checked ? CSelectionMode.SameRadius : CSelectionMode.SelectedRow;
            Data.IsFixR = CbxFixR.Checked;
            Data.IsAddR = CbxAddR.Checked;
            // The numeric boxes hold values up to ±100000 with three decimals, converted here from
            // decimal to double.
            Data.RValue = (double)NumR.Value;
            Data.IsFixL = CbxFixL.Checked;
            Data.IsAddL = CbxAddL.Checked;
            Data.LValue = (double)NumL.Value;
            Data.IsFixAddA = CbxFixAddA.Checked;
            Data.AddAValue = (double)NumA.Value;
        }
    }
}
