/*
 * Defines a WjtzXm subclass whose loading step does nothing and whose two DoExecWjtz overloads
 * pass straight to the base implementation. It also defines two plain data holders, and every
 * property on them stores and returns a string with no checks. The subclass exposes lists of those
 * holder types through get-only properties, so only code inside the class can replace the lists.
 */
using RaldaZa.QD2013.Model;
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDBusiness
{
    public class GjzRgfXsWjtzXm : WjtzXm
    {
        List<GjzRgfXsWjtzCfgItem> rgfXsWjtzCfgItems;
        List<GjzRgfXsInvertDeItem> rgfXsInvertDeItems;
        string _specialtyName;
        /// <summary>
        /// The getter returns the list reference itself, so callers can add or remove items but
        /// cannot swap in a different list.
        /// </summary>
        public List<GjzRgfXsWjtzCfgItem> RgfXsWjtzCfgItems { get { return rgfXsWjtzCfgItems; } }
        public List<GjzRgfXsInvertDeItem> RgfXsInvertDeItems { get { return rgfXsInvertDeItems; } }
        public GjzRgfXsWjtzXm()
        {
        }
        /// <summary>
        /// Overrides the base loader with an empty body, so calling it reads nothing and sets none
        /// of this class's fields.
        /// </summary>
        public override void LoadDataFile()
        {
        }

        /// <summary>
        /// Adds no behavior of its own and hands the element unchanged to the base overload.
        /// </summary>
        public override void DoExecWjtz(Element element)
        {
            base.DoExecWjtz(element);
        }


        /// <summary>
        /// Likewise defers entirely to the base parameterless overload.
        /// </summary>
        public override void DoExecWjtz()
        {
            base.DoExecWjtz();
        }


    }

    /// <summary>
    /// Holds three independent strings, and null or empty values are kept exactly as assigned.
    /// </summary>
    public class GjzRgfXsInvertDeItem
    {
        string _debh;
        string _demc;
        string _type;

        public string DEBH
        {
            get
            {
                return _debh;
            }

            set
            {
                _debh = value;
            }
        }

        public string DEMC
        {
            get
            {
                return _demc;
            }

            set
            {
                _demc = value;
            }
        }

        public string Type
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }
    }

    /// <summary>
    /// Holds five strings in the same way; values such as DeBhFw stay raw text because nothing here
    /// parses them.
    /// </summary>
    public class GjzRgfXsWjtzCfgItem
    {
        string _bh;
        string _deBhFw;
        string _mc;
        string _jss;
        string _bl;

        public string BH
        {
            get
            {
                return _bh;
            }

            set
            {
                _bh = value;
            }
        }

        public string DeBhFw
        {
            get
            {
                return _deBhFw;
            }

            set
            {
                _deBhFw = value;
            }
        }

        public string MC
        {
            get
            {
                return _mc;
            }

            set
            {
                _mc = value;
            }
        }

        public string JSS
        {
            get
            {
                return _jss;
            }

            set
            {
                _jss = value;
            }
        }

        public string BL
        {
            get
            {
                return _bl;
            }

            set
            {
                _bl = value;
            }
        }
    }
}
