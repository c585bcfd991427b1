/*
 * Thirteen values numbered 1 to 13, so the default value 0 matches none of them.
 */
namespace RaldaZa.QD2013.Report.GenerateData
{
    public enum SortBHType
    {
        Dxgc = 1,
        Dwgc = 2,
        Fxgc = 3,
        ZFxgc = 4,
        ZZFxgc = 5,
        LB = 6,
        ClHz = 7,
        ZjCs = 8,
        Qtf = 9,
        ZjHz = 10,
        ZcHz = 11,
        Qd = 12,
        De = 13
    }
}
