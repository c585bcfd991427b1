// ReSharper disable once CheckNamespace
namespace RaldaZa.QD2013.Data.Core.Common
{
    /// <summary>
    /// 下拉框的一项：显示文字、另一种说法和取值
    /// </summary>
    [System.Serializable]
    public class ComboxData
    {
        public ComboxData()
        {
        }

        public ComboxData(string displayMember, string remark, string valueMember)
        {
            DisplayMember = displayMember;
            Remark = remark;
            ValueMember = valueMember;
        }

        /// <summary>
        /// 显示的文字
        /// </summary>
        public string DisplayMember { get; set; }

        /// <summary>
        /// 另一种说法（如乙方口径下的名称）
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 取值（代码）
        /// </summary>
        public string ValueMember { get; set; }
    }
}
