/*
 * Holds four Gcregion values for an indicator comparison template: project cost, sub-item works
 * fee, measures fee and other items fee. Each property reads and writes its own backing field
 * directly, with no checks.
 */
using RaldaZa.QD2013.Model.分析;

namespace RaldaZa.QD2013.Model.Analyze
{
    //指标对比模板
    public class ZbdbStyleModel
    {
        //工程造价
        private Gcregion _gczj;
        public Gcregion Gczj
        {
            get { return _gczj; }
            set { _gczj = value; }
        }
        //分部分项工程费
        private Gcregion _fbfxgcf;
        public Gcregion Fbfxgcf
        {
            get { return _fbfxgcf; }
            set { _fbfxgcf = value; }
        }
        //措施项目费
        private Gcregion _csxmf;
        public Gcregion Csxmf
        {
            get { return _csxmf; }
            set { _csxmf = value; }
        }
        //其他项目费
        private Gcregion _qtxmf;
        /// <summary>
        /// Like the other three, this can be read before it is set; the caller then gets the
        /// field's default value.
        /// </summary>
        public Gcregion Qtxmf
        {
            get { return _qtxmf; }
            set { _qtxmf = value; }
        }
    }
}
