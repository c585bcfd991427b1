using System.Collections.Generic;

namespace RaldaZa.QD2013.Model.工具类.ClHz
{
    /// <summary>
    /// 材料汇总的分区：分区的各个结点（汇总项）
    /// </summary>
    public class Nodes : List<ClHzItem>
    {
    }
}
