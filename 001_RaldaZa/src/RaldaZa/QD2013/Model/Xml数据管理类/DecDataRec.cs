using System.Collections.Generic;

namespace RaldaZa.QD2013.Model.Xml数据管理类
{
    /// <summary>
    /// 一组元素在这些字段（FieldNames）上的记录
    /// </summary>
    public class DecDataRec
    {
        public List<string> FieldNames { get; } = new List<string>();

        public List<ClhzRec> DataRecs { get; } = new List<ClhzRec>();

        public void AddDataRec(ClhzRec rec)
        {
            DataRecs.Add(rec);
        }
    }
}
