/*
 * Base item for bills and quotas, with a code, name, unit, pricing method and quantity, each a
 * plain property over its own field. The string properties start as null and Sl starts at 0.
 * Because the class derives from Base, it inherits Base's empty Dispose.
 */
namespace RaldaZa.Framework.GcFindEngine
{
    /// <summary>
    /// 项目基类
    /// </summary>
    public class Xm : Base
    {
        private string _bh;
        /// <summary>
        /// 编号
        /// </summary>
        public string Bh
        {
            get { return _bh; }
            set { _bh = value; }
        }

        private string _mc;

        /// <summary>
        /// 名称
        /// </summary>
        public string Mc
        {
            get { return _mc; }
            set { _mc = value; }
        }

        private string _dw;
        /// <summary>
        /// 单位
        /// </summary>
        public string Dw
        {
            get { return _dw; }
            set { _dw = value; }
        }

        private string _zjfs;

        /// <summary>
        /// 组价方式
        /// </summary>
        public string Zjfs
        {
            get { return _zjfs; }
            set { _zjfs = value; }
        }

        private double _sl;

        /// <summary>
        /// 数量
        /// </summary>
        public double Sl
        {
            get { return _sl; }
            set { _sl = value; }
        }
    }
}
