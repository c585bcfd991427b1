using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.费用编辑.Forms.Shared
{
    /// <summary>
    /// 系统变量选择面板(SysVarsPopForm)的宿主: supplies the variables the panel lists and takes
    /// the clicks on its key buttons.
    /// </summary>
    public interface ISysVarPopup
    {
        /// <summary>
        /// 系统变量定义的有效范围集合
        /// </summary>
        FyList GetFyList();

        /// <summary>
        /// 默认的来源过滤名
        /// </summary>
        string GetDefaultOriginFilter();

        /// <summary>
        /// 可选的系统变量
        /// </summary>
        IEnumerable<IInfoItem> GetInfoItems();

        /// <summary>
        /// 是否显示来源过滤列表
        /// </summary>
        bool IsOriginFilterVisible { get; }

        /// <summary>
        /// 变量来源对应的过滤名
        /// </summary>
        string GetOriginFilterByInfoItemOriginType(InfoItemOriginType originType);

        /// <summary>
        /// 执行带参数的查询, 返回第一行第一列的数值
        /// </summary>
        int ExcuteDataReader(string sql, params object[] parameters);

        /// <summary>
        /// 是否可计算扩展变量
        /// </summary>
        bool CanCalcExtendVar { get; }

        /// <summary>
        /// 无效表达式的文字颜色
        /// </summary>
        Color ForeColorFalse { get; }

        /// <summary>
        /// 按钮是否为规范关键字(点击时把名称加入表达式)
        /// </summary>
        bool GetHasGuifanKey(Control control);

        /// <summary>
        /// 其他按钮的点击处理
        /// </summary>
        EventHandler KeyClick { get; }

        /// <summary>
        /// 统计
        /// </summary>
        void Tongji();
    }
}
