/*
 * Holds the input of the edit-selected dialog: the row selection mode, and for R, L and the A-axis
 * addition, on/off flags and the value entered.
 */
namespace BendShape
{
    /// <summary>
    /// 選択 修正 ダイアログの入力内容
    /// </summary>
    public class CEditSelectedData
    {
        public CSelectionMode SelectionMode = CSelectionMode.SelectedRow;
        public bool IsFixR;
        public bool IsAddR;
        public double RValue;
        public bool IsFixL;
        public bool IsAddL;
        public double LValue;
        public bool IsFixAddA;
        public double AddAValue;
    }
}
