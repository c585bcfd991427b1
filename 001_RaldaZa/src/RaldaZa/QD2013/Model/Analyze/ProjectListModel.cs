using System.ServiceModel.PeerResolvers;

namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// Every member except Check is a string, so prices, times, IDs and flags such as IsAddChild
    /// are held as text. Any parsing, numeric comparison or date handling is left to the code that
    /// reads them.
    /// </summary>
    public class ProjectListModel
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string NamePath { get; set; }
        public bool Check { get; set; }
        public string Speciality { get; set; }
        public string Location { get; set; }
        public string ValuationMode { get; set; }
        public string CompilationMode { get; set; }
        public string BusinessType { get; set; }
        public string BusinessName { get; set; }
        public string BusinessTypeName { get; set; }
        public string Status { get; set; }
        public string Address { get; set; }
        public string TotalPrice { get; set; }
        public string PreparationTime { get; set; }
        public string InboundStatus { get; set; }
        public string CreatedTime { get; set; }

        public string Zxwjrq { get; set; }

        public string UpdatedTime { get; set; }
        public string CreatedName { get; set; }
        public string Parent_ID { get; set; }
        public string Version_ID { get; set; }
        public string ProjectVersion_ID { get; set; }
        public string ProjectInfo_ID { get; set; }
        public string IsAddChild { get; set; }
        public string FilePath { get; set; }

        // Plain values the callers read and write; each keeps the value last set.
        public string BZLX { get; set; }
        public string GCMC { get; set; }
        public string GCSZD { get; set; }
        public string GCZY { get; set; }
        public string JZLB { get; set; }
        public string JZYT { get; set; }

        /// <summary>清单依据 (the template's GCFYJ)</summary>
        public string QDYJ { get; set; }

        /// <summary>模板高度 (the template's MB_HEIGHT)</summary>
        public int Height { get; set; }

        public bool IsCheck { get; set; }

        /// <summary>预结算文件的生成位置</summary>
        public int PCB_GENERATE_PLACE { get; set; }

        /// <summary>
        /// The project's raw JSON record; values set on the model (such as BZLX) are written into it too.
        /// A new model starts with an empty record.
        /// </summary>
        public Newtonsoft.Json.Linq.JObject MainObject { get; set; } = new Newtonsoft.Json.Linq.JObject();

        /// <summary>
        /// A tree row bound to a project list is read as the project it shows (its data record).
        /// </summary>
        public static explicit operator ProjectListModel(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            return node == null ? null : node.DataRecord as ProjectListModel;
        }
    }
}
