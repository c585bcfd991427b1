/*
 * Tags a sealed subclass of btwq1kIQSj1qKKRj3sJ with the command name 工程.预算造价(评标用).
 */
using System.Windows.Forms;
using ListViewSorting;
using RaldaZa.QD2013;
using DAWeFwIyEcJhtEDlGrX;

namespace BudgetCommands
{
    [Cmd("工程.预算造价(评标用)")]
    internal sealed class BudgetEstimateCommand : btwq1kIQSj1qKKRj3sJ
    {
    }
}
