namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 消耗量树中单列一组的工料机组成(定额主材): 它的节点直接挂在组节点下
    /// </summary>
    public class DzzcDataList : HLList
    {
    }

    /// <summary>
    /// 消耗量树中不可选的分组节点
    /// </summary>
    public class GiGjglC
    {
    }
}
