/*
 * BaseReport subclass that keeps a large set of private state. It holds three Hashtables, two
 * HashSet<string> sets, several int and bool switches, guid and id strings, and a SortBhHelper.
 * Its only public field is the Summary string.
 */
namespace RaldaZa.QD2013.Report.GenerateData
{
    using RaldaZa.QD2013.Data.Core.Common;
    using RaldaZa.QD2013.Model;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public class Project_Report : BaseReport
    {
        private Hashtable UnitProject_HashTable;
        private Hashtable UnitJobContent_HashTable;
        private string CurrentUnitProject_guid;
        private string _ZhschemeGuid;
        private string CurrentUnitJobId;
        private string XMDJH;
        private Hashtable tmpUnitProject_HashTable;
        private int selectdownlimnum;
        private int ver_RationSelectFileAptBh;
        private int ver_JobContent_LSED;
        private int 属性_招投标书报价XZ;
        private int SortBoQPropType;
        private string myLegalPeopleName;
        private HashSet<string> HB;
        private HashSet<string> HBT;
        private int XMQDFLXS;
        private bool issearch;
        /// <summary>
        /// Hashtable is untyped: values read from it need a cast, and a missing key gives null
        /// rather than an exception.
        /// </summary>
        private Hashtable udtPrice;
        public string Summary;
        private bool _UseInstallPlanWork;
        private int BQFS;
        private bool _IsProjectBOQ;
        private string select_jfbz;
        private SortBhHelper sortBhHelper;
    }
}
