using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using RaldaZa.QD2013.Data;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.TemplateCenter;

namespace RaldaZa.QD2013.BaseNavigation
{

    /// <summary>
    /// 定额动作调用方式
    /// </summary>
    public enum CallModel
    {
        /// <summary>
        /// 尾部增加
        /// </summary>
        Add,

        /// <summary>
        /// 插入
        /// </summary>
        Insert,

        /// <summary>
        /// 清单定额指引：每条清单一行
        /// </summary>
        Gljt3,

        /// <summary>
        /// 清单定额指引：清单行下挂其子清单
        /// </summary>
        Gljt4,
    }
}
