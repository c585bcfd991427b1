/*
 * A Flags enum of list kinds with one bit each, from 1 up to 64; only the first three members
 * carry Description attributes.
 */
using System;
using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    [Flags]
    public enum FyListType : int
    {
        [Description("其他费")]
        Qt = 1,
        [Description("措施费")]
        Cs = 2,
        [Description("造价汇总")]
        Zjhz = 4,
        GLF = 1 << 3,
        ItemFy = 1 << 4,
        ItemHl = 1 << 5,
        MbfyHl = 1 << 6,
    }
}
