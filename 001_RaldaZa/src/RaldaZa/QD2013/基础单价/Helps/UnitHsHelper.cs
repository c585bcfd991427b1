using RaldaZa.QD2013.Interface;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.基础单价.Helps {
    /// <summary>
    /// 单位换算帮助器
    /// </summary>
    public class UnitHsHelper: INotify {
    }
}
