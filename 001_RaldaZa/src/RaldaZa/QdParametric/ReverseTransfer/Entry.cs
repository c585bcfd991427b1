/*
 * Plain record of a keyword with a count and a percent. The properties store whatever is set, with
 * no range checks on Count or Percent.
 */
namespace RaldaZa.QdParametric.ReverseTransfer
{
    public class Entry
    {
        private string keys;
        private int count;
        private double percent;
        /// <summary>
        /// 关键字
        /// </summary>
        public string Keys { get => keys; set => keys = value; }
        /// <summary>
        /// 数量
        /// </summary>
        public int Count { get => count; set => count = value; }
        /// <summary>
        /// 百分比
        /// </summary>
        public double Percent { get => percent; set => percent = value; }
    }
}
