using System.Collections.Generic;

namespace RaldaZa.QD2013.Report.GenerateData
{
    public class BBlxList
    {
        /// <summary>
        /// 字段元素列表
        /// </summary>
        public List<BBLX> childItem;
    }

    public class BBLX
    {
        /// <summary>
        /// 报表用途名称
        /// </summary>
        public string BBMC;
        /// <summary>
        /// 附加条件列表
        /// </summary>
        public List<CONDITION> childItem;
    }

    public class CONDITION
    {
        /// <summary>
        /// 附加条件名称
        /// </summary>
        public string MC;
        /// <summary>
        /// 附加条件类型
        /// </summary>
        public string TYPE;
        /// <summary>
        /// 附加条件列表
        /// </summary>
        public string LIST;
        /// <summary>
        /// 附加条件缺省值
        /// </summary>
        public string DEFAULT;
        /// <summary>
        /// 附加条件是否允许用户编辑
        /// </summary>
        public string USEREDIT;
        public string SHOWMC;
    }
}
