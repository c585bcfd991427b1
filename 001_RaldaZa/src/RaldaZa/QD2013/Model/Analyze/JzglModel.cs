using System.Collections.Generic;

namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// 建设类别: one category under a construction use, with the specialities it holds.
    /// </summary>
    public class JzglModel
    {
        /// <summary>编码</summary>
        public string C { get; set; }

        /// <summary>名称</summary>
        public string V { get; set; }

        /// <summary>所属专业</summary>
        public List<string> Sfzy { get; set; }
    }
}
