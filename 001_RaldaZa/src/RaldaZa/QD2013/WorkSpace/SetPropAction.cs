using RaldaZa.QD2013.Model;
using System.Windows.Forms;
using RaldaZa.QD2013.Model.工程术语;
using RaldaZa.WM;
using RaldaZa.QD2013.WorkSpace.输入设置;

namespace RaldaZa.QD2013.WorkSpace
{
    // 设置属性
    [Cmd("目录.设置属性")]
    class SetPropAction : GcCatalogViewAction
    {
    }
}
