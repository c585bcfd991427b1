/*
 * Serializable holder for a fee table list and an item table list. Both are plain settable
 * properties that stay null until assigned.
 */
using System;


using RaldaZa.QD2013.Model.材料;
using RaldaZa.QD2013.Model.工具类;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class JCatalog
    {

        private FyTableList _fyTables;

        public FyTableList FyTables
        {
            get { return _fyTables; }
            set { _fyTables = value; }
        }

        private XmTableList _xmTables;

        public XmTableList XmTables
        {
            get { return _xmTables; }
            set { _xmTables = value; }
        }

        public JCatalog()
        {
        }

    }
}
