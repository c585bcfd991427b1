namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    /// <summary>
    /// 清单目录树上可查的一项（清单目录与清单）：用户补充清单窗体的行按它取值
    /// </summary>
    public class QueryQdCatalog
    {
    }
}
