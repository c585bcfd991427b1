using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.BLL.工程范围.工程信息函
{
    /// <summary>
    /// Access to a document's calculation rule information (计算规则, JsGzInfo).
    /// </summary>
    public class JsGzDal
    {
        private static readonly JsGzDal instance = new JsGzDal();

        public static JsGzDal GetInstance()
        {
            return instance;
        }

        private JsGzDal()
        {
        }

        /// <summary>
        /// The document's rule information; a document without one is given a new, empty one,
        /// which is returned.
        /// </summary>
        public JsGzInfo CreateOrGetCondialogByJsgzVer2(Document document)
        {
            if (document == null)
            {
                return null;
            }
            JsGzInfo info = document.JsgzInfo;
            if (info == null)
            {
                info = new JsGzInfo();
                document.JsgzInfo = info;
            }
            return info;
        }
    }
}
