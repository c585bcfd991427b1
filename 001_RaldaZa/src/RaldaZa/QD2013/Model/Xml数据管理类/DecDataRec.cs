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

        /// <summary> 各字段的值 </summary>
        public Dictionary<string, object> Properties { get; } = new Dictionary<string, object>();

        /// <summary> 下级的记录 </summary>
        public List<DecDataRec> Children { get; } = new List<DecDataRec>();

        /// <summary> 记录所属元素的标识 </summary>
        public string ASSEMBLY_CODE { get; set; }

        /// <summary> 把 rec 加为下级记录 </summary>
        public void AddChildDecDataRec(DecDataRec rec)
        {
            Children.Add(rec);
        }
    }
}
