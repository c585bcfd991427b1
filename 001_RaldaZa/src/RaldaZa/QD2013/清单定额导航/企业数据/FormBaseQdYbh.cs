using RaldaZa.QD2013.Model;
using System.Windows.Forms;

namespace RaldaZa.QD2013.清单定额导航.企业数据
{
    /// <summary>
    /// A form of the figures of one sub-number entry for a bill: InitFormData gives it the bill and the
    /// entry, 汇总运算 works the figures out into the entry.
    /// </summary>
    public class FormBaseQdYbh : Form
    {
        public XmItem QdXm { get; protected set; }

        protected QdCurrentYbhInfo Info { get; private set; }

        public virtual void InitFormData(XmItem qd, QdCurrentYbhInfo info)
        {
            this.QdXm = qd;
            this.Info = info;
        }

        public virtual void 汇总运算()
        {
        }

        /// <summary>
        /// The form lets go of the entry.
        /// </summary>
        public void UnRegisterEvt()
        {
            this.Info = null;
        }
    }
}
