using System.Windows.Forms;
using RaldaZa.QD2013.Model.QdEnum;
using RaldaZa.QD2013.QDBusiness;

namespace RaldaZa.QD2013.HsUI
{
    /// <summary>
    /// 此类型为换算的基础类型
    /// 该类的作用是将基类的行为抽象出来
    /// 为定义对话框有提供一个基础
    /// 一下都是需求：
    /// 1：全局禁止掉界面和消息
    /// 2：应对各种Exception
    /// 3：锁操作
    /// 4：页面初始化
    /// </summary>
    public class BaseHsForm : Form
    {
    }
}
