/*
 * Excel import states; only values 0 to 3 carry Description attributes, and values 4 to 7 have
 * none.
 */
using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    public enum ExcelImportType : int
    {
        [Description("未导入数据")]
        None = 0,
        [Description("已导入措施项目")]
        Cs = 1,
        [Description("已导入分项项目")]
        Fx = 2,
        /// <summary>
        /// Both is 3, the sum of Cs (1) and Fx (2), so its bits cover both single imports.
        /// </summary>
        [Description("两者均已导入")]
        Both = 3,
        F1新增类核算分项 = 4,
        FXCOL = 5,
        RATION = 6,
        XM = 7,
    }
}
