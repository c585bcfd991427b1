/*
 * Holds two lists of GcTzColumn, xmColumns and clColumns; both stay null until assigned.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.ProjectManager;

namespace QdAnalyze
{
    public class XmClColumns
    {
        public List<GcTzColumn> xmColumns
        {
            get;
            set;
        }

        public List<GcTzColumn> clColumns
        {
            get;
            set;
        }
    }
}
