/*
 * Three selection choices, numbered 0, 1 and 2 in declared order.
 */
namespace BendShape
{
    public enum CSelectionMode { SelectedRow = 0, SameCADIndex, SameRadius };
}
