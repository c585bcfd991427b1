/*
 * Defines three data holder classes, YJXX, JMSBXX and RJXX, each deriving from RyjInfoBaseItem and
 * exposing a fixed set of string properties. Every property is a plain pass-through to its own
 * private field: the getter returns the field and the setter stores the value as given, with no
 * validation, trimming or conversion, so null and empty strings are kept unchanged. The classes
 * share no state with one another and need no particular order of calls.
 */
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using CxXxjDbLibrary;
namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// YJXX adds five string values, CPUXLH, NCXLH, YPXLH, IPDZ and WKDZ, to what RyjInfoBaseItem
    /// carries; none of them is checked here, so any checking of their content has to happen
    /// outside this class.
    /// </summary>
    public class YJXX : RyjInfoBaseItem
    {
        public string CPUXLH
        {
            get
            {
                return cpuXlh;
            }
            set
            {
                cpuXlh = value;
            }
        }

        public string NCXLH
        {
            get
            {
                return ncXlh;
            }
            set
            {
                ncXlh = value;
            }
        }

        public string YPXLH
        {
            get
            {
                return ypXlh;
            }
            set
            {
                ypXlh = value;
            }
        }

        public string IPDZ
        {
            get
            {
                return ipDz;
            }
            set
            {
                ipDz = value;
            }
        }

        public string WKDZ
        {
            get
            {
                return wkDz;
            }
            set
            {
                wkDz = value;
            }
        }
        /// <summary>
        /// These fields start as null, so reading a property before its setter runs returns null,
        /// not an empty string.
        /// </summary>
        string cpuXlh;
        string ncXlh;
        string ypXlh;

        string ipDz;

        string wkDz;
    }
    /// <summary>
    /// JMSBXX adds five string properties; DJBGRQ is stored as a string too, so comparing or
    /// sorting by it works on the text character by character rather than on any parsed value.
    /// </summary>
    public class JMSBXX : RyjInfoBaseItem
    {
        public string JMSXLH
        {
            get
            {
                return this.jmsXlh;
            }
            set
            {
                this.jmsXlh = value;
            }
        }

        public string JMSSYR
        {
            get
            {
                return this.jmsSyr;
            }
            set
            {
                this.jmsSyr = value;
            }
        }

        public string SHXYDM
        {
            get
            {
                return this.shxyDm;
            }
            set
            {
                this.shxyDm = value;
            }
        }

        public string RJGN
        {
            get
            {
                return this.rjGn;
            }
            set
            {
                this.rjGn = value;
            }
        }

        public string DJBGRQ
        {
            get
            {
                return this.djbgRq;
            }
            set
            {
                this.djbgRq = value;
            }
        }
        /// <summary>
        /// Each field is written only by its own setter, so assigning one property never changes
        /// another.
        /// </summary>
        string jmsXlh;

        string jmsSyr;

        string shxyDm;

        string rjGn;

        string djbgRq;
    }
    /// <summary>
    /// RJXX adds six string properties and, like the other two classes, keeps no link between them,
    /// so an object can hold any mix of set and unset values.
    /// </summary>
    public class RJXX : RyjInfoBaseItem
    {
        public string ZBXMMC
        {
            get
            {
                return this.zbxmMc;
            }
            set
            {
                this.zbxmMc = value;
            }
        }

        public string BDMC
        {
            get
            {
                return this.bdMc;
            }
            set
            {
                this.bdMc = value;
            }
        }

        public string TBRMC
        {
            get
            {
                return this.tbrMc;
            }
            set
            {
                this.tbrMc = value;
            }
        }

        public string RJGSMC
        {
            get
            {
                return this.rjgsMc;
            }
            set
            {
                this.rjgsMc = value;
            }
        }

        public string RJYT
        {
            get
            {
                return this.rjYt;
            }
            set
            {
                this.rjYt = value;
            }
        }

        public string RJBBH
        {
            get
            {
                return this.rjBbh;
            }
            set
            {
                this.rjBbh = value;
            }
        }
        /// <summary>
        /// These fields belong to each instance, so two RJXX objects never share these values.
        /// </summary>
        string zbxmMc;

        string bdMc;

        string tbrMc;

        string rjgsMc;

        string rjYt;

        string rjBbh;
    }
}
