using System.Collections.Generic;
using System.Linq;
using QB.Core.DataModels;
using QB.Model;

namespace QB.Core.Dto
{
    /// <summary>
    /// All list and dictionary properties start null, because nothing here initializes them. Any
    /// type placed in a property must itself be serializable, or serializing an instance throws
    /// SerializationException.
    /// </summary>
    [System.Serializable()]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class NonCompeteFeeViewModel
    {
        public NonCompeteFeeViewModel()
        {
        }

        /// <summary>
        /// The comparison's model: the project's id, the other items' rows (暂列金额), the 表六
        /// items' rows, the bidders, the report path, fees at a fixed rate, 安全文明施工费 locked, only
        /// the differences shown.
        /// </summary>
        public NonCompeteFeeViewModel(long xmId, List<NonCompeteFeeCompareDataModel> otherItems, List<NonCompeteFeeCompareDataModel> kzjItems, List<Bidder> bidders, string path, bool userate, bool aqwmsgfLock, bool onlyShowDifference = false)
        {
            XmId = xmId;
            Path = path;
            OtherItemResults = otherItems;
            ShowOtherItemResults = otherItems;
            KzjQTXMFZCResults = kzjItems;
            ShowKzjQTXMFZCResults = kzjItems;
            Bidders = bidders;
            IsRateRadio = userate;
            IsMoneyRadio = !userate;
            AqwmsgfLock = aqwmsgfLock;
            OnlyShowDifference = onlyShowDifference;
        }

        public long XmId { get; set; }
        public string Path { get; set; }
        public bool OnlyShowDifference { get; set; }

        /// <summary>The grid's cells, per group.</summary>
        public List<AllGridcellsModel> AllGridcells { get; set; } = new List<AllGridcellsModel>();

        /// <summary>The cells to mark, per group (with the location they point at).</summary>
        public List<AllGridcellModelDifColor> AllGridcellModelDifColors { get; set; } = new List<AllGridcellModelDifColor>();

        /// <summary>Every fee row of the model.</summary>
        public IEnumerable<NonCompeteFeeCompareDataModel> AllRows
        {
            get
            {
                return new[] { FXResults, DWResults, DXResults, GCResults }.Where(l => l != null).SelectMany(l => l);
            }
        }

        /// <summary>
        /// 分项-项目性质数据库数据集
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> FXResults { get; set; }
        /// <summary>
        /// 单位-项目性质数据库数据集
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> DWResults { get; set; }
        /// <summary>
        /// 单项-项目性质数据库数据集
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> DXResults { get; set; }
        /// <summary>
        /// 工程-项目性质数据库数据集
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> GCResults { get; set;  }

        /// <summary>
        /// 分项-界面UI查询出来的数据适配集
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> ShowFXResults { get; set; }
        /// <summary>
        /// 单位-界面UI查询出来的数据适配集
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> ShowDWResults { get; set; }
        /// <summary>
        /// 单项-界面UI查询出来的数据适配集
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> ShowDXResults { get; set; }
        /// <summary>
        /// 工程-界面UI查询出来的数据适配集
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> ShowGCResults { get; set;  }

        /// <summary>
        /// Unlike the other result sets, this one has no summary. It is paired with
        /// ShowOtherItemResults, following the same database and Show split as the sets above.
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> OtherItemResults { get; set; }

        /// <summary>
        /// 其它项目费
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> ShowOtherItemResults { get; set; }

        public List<NonCompeteFeeCompareDataModel> KzjQTXMFZCResults { get; set; }

        public List<NonCompeteFeeCompareDataModel> ShowKzjQTXMFZCResults { get; set; }

        public List<NonCompeteFeeCompareDataModel> CszljmcItemResults { get; set; }

        public List<NonCompeteFeeCompareDataModel> ShowCszljmcItemResults { get; set; }

        /// <summary>
        /// 其它征集测算费-分项-数据库查询出来的数据
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> QtzjcsfFXResults { get; set; }
        /// <summary>
        /// 其它征集测算费-单位-数据库查询出来的数据
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> QtzjcsfDWResults { get; set; }
        /// <summary>
        /// 其它征集测算费-单项-数据库查询出来的数据
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> QtzjcsfDXResults { get; set; }
        /// <summary>
        /// 其它征集测算费-工程-数据库查询出来的数据
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> QtzjcsfGCResults { get; set; }

        /// <summary>
        /// 其它征集测算费-分项-界面UI查询出来的数据
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> ShowQtzjcsfFXResults { get; set; }
        /// <summary>
        /// 其它征集测算费-单位-界面UI查询出来的数据
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> ShowQtzjcsfDWResults { get; set; }
        /// <summary>
        /// 其它征集测算费-单项-界面UI查询出来的数据
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> ShowQtzjcsfDXResults { get; set; }
        /// <summary>
        /// 其它征集测算费-工程-界面UI查询出来的数据
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> ShowQtzjcsfGCResults { get; set;  }
        /// <summary>
        /// 分项-数据库查询出来的数据
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> FccsfFXResults { get; set; }
        /// <summary>
        /// 单位-数据库查询出来的数据
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> FccsfDWResults { get; set; }
        /// <summary>
        /// 分项-界面UI查询出来的数据
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> ShowFccsfFXResults { get; set; }
        /// <summary>
        /// 单位-界面UI查询出来的数据
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> ShowFccsfDWResults { get; set;  }
        
        /// <summary>
        /// 分项-数据库查询出来的数据
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> GrsmzFXResults { get; set; }
        /// <summary>
        /// 单位-数据库查询出来的数据
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> GrsmzDWResults { get; set; }
        /// <summary>
        /// 分项-界面UI查询出来的数据
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> ShowGrsmzFXResults { get; set; }
        /// <summary>
        /// 单位-界面UI查询出来的数据
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> ShowGrsmzDWResults { get; set;  }
        
        public List<QdItemCompareResult> Jgclresults { get; set; } 

        /// <summary>
        /// This flag and IsRateRadio are separate values that this class never ties together, so
        /// both can be true or both false at once.
        /// </summary>
        public bool IsMoneyRadio { get; set; }

        public bool IsRateRadio { get; set; }

        public string RabuttonContent { get; set; }

        /// <summary>
        /// When this is never set it reads as 0, which looks the same as a chosen first entry.
        /// </summary>
        public int SelectedIndex { get; set; }

        /// <summary>
        /// Defaults to false when never assigned.
        /// </summary>
        public bool AqwmsgfLock { get; set; } // 安全文明施工：是否可编辑

        /// <summary>
        /// Because this is typed as IEnumerable, a deferred sequence runs again on every
        /// enumeration. Materialize it before making repeated passes or counting.
        /// </summary>
        public IEnumerable<Bidder> Bidders { get; set; }

        /// <summary>
        /// These dic collections are lists, not dictionaries, so a lookup scans every entry and
        /// nothing stops duplicate entries.
        /// </summary>
        public List<ResultsDataDif> dicResults { get; set; }

        public List<ResultsDataDif> dicShowResults { get; set; }

        public List<ResultsDataDif> dicQtzjcsfResults { get; set; }

        public List<ResultsDataDif> dicShowQtzjcsfResults { get; set; }

        public List<ResultsDataDif> dicFccsfResults { get; set; }

        public List<ResultsDataDif> dicShowFccsfResults { get; set; }

        public List<ResultsDataDif> dicGrsmzResults { get; set; }

        public List<ResultsDataDif> dicShowGrsmzResults { get; set; }

        /// <summary>
        /// Keys are compared case-sensitively. Reading a missing key through the indexer throws
        /// KeyNotFoundException, and a null key throws ArgumentNullException, so use TryGetValue.
        /// </summary>
        public Dictionary<string, List<NonCompeteFeeCompareDataModel>> OtherItemResultsGroupByGCMC { get; set; }

        public Dictionary<string, List<NonCompeteFeeCompareDataModel>> ShowCszljmcItemResultsGroupByGCMC { get; set; }
    }

    /// <summary>A cell of the grid: its row, column and bidder, where it points and its colour.</summary>
    [System.Serializable()]
    public class GridcellLocation
    {
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }
        public long BidderId { get; set; }
        public string Location { get; set; }
        public System.Drawing.Color BackColor { get; set; }
    }

    /// <summary>A group of the grid's cells.</summary>
    [System.Serializable()]
    public class AllGridcellsModel
    {
        public List<GridcellLocation> Cells { get; set; } = new List<GridcellLocation>();
    }

    /// <summary>Cells to mark and the location they point at.</summary>
    [System.Serializable()]
    public class AllGridcellModelDifColor
    {
        public List<GridcellLocation> Cells { get; set; } = new List<GridcellLocation>();
        public string Location { get; set; }
    }
}
