using RaldaZa.QD2013.Model;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace
{
    // 设置属性
    [Cmd("目录.设置属性")]
    class SetPropAction : GcCatalogViewAction
    {
    }
}
