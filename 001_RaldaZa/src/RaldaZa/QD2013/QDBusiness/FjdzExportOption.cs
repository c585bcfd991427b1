using System.Windows.Forms;
using RaldaZa;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using System.Diagnostics.Contracts;
using System.Data.OleDb;
using System.Data.Common;
using NPOI.XWPF.UserModel;
using NPOI.SS.UserModel;
using RaldaZa.Framework;
using NPOI.SS.Formula.Functions;
using RaldaZa.QD2013.Interface;
using System.Runtime.InteropServices.ComTypes;
using NPOI.POIFS.Properties;
using NPOI.XSSF.Streaming.Values;
using ICSharpCode.SharpZipLib.Tar;
using RaldaZa.QD2013.QDBusiness;
using NPOI.Util;
using NPOI.XSSF.Streaming;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// The file format of a bid export's files (电子资料存档标准): the files with the export's suffix, without a
    /// suffix, all as PDF or all as JPG.
    /// </summary>
    public enum DzFileFormat
    {
        标准版,
        表格版,
        PDF文件版本,
        JPG文件版本,
    }

    /// <summary>
    /// Options for one bill or bid export. Most members are plain fields, but the Chinese-named
    /// flags are computed from KindPlus and DzBb on every read, so they follow any later change to
    /// either.
    /// </summary>
    public class FjdzExportOption : ExportOption
    {
        private string m_DzType;
        private FjDzType m_KindPlus;
        private DzWdType m_DzWdType;
        private DzBb m_DzBb;
        private bool m_IsRemoveLastLineBreak;


        private string m_DestZyType;
        private string m_OtherZyType;

        private IWaitDialogChanger m_WaitDialog;

        private bool m_IsExportZb;

        private bool m_IsNeedCalcProject;

        private bool m_IsZzTbMode;
        private string m_ZtbMode;

        private bool m_IsForQB;
        private bool m_IsXMFxf;

        private bool m_ChangeJss = false;

        public string Kind
        {
            get { return m_DzType; }
            set { m_DzType = value; }
        }
        public FjDzType KindPlus
        {
            get { return m_KindPlus; }
            set { m_KindPlus = value; }
        }
        public DzWdType DzWdType
        {
            get { return m_DzWdType; }
            set { m_DzWdType = value; }
        }
        public DzBb DzBb
        {
            get { return this.m_DzBb; }
            set { this.m_DzBb = value; }
        }

        /// <summary>
        /// 去掉最后一个换行符（福建第二版格式有要求）
        /// </summary>
        public bool IsRemoveLastLineBreak
        {
            get { return m_IsRemoveLastLineBreak; }
            set { m_IsRemoveLastLineBreak = value; }
        }


        /// <summary>
        /// 指定专业类工程导出其汇总表时的专业类型，导出其他非专业类工程不使用此属性
        /// </summary>
        public string DestZyType
        {
            get { return this.m_DestZyType; }
            set { this.m_DestZyType = value; }
        }
        /// <summary>
        /// 导出其他工程时的专业类型, 若为空则只导出单专业的其他类, 如"投资估算指标"
        /// 若另外指定了DestZyType，则优先导出一级专业，其次按本属性导出其他专业
        /// </summary>
        public string OtherZyType
        {
            get { return this.m_OtherZyType; }
            set { this.m_OtherZyType = value; }
        }

        public IWaitDialogChanger WaitDialog
        {
            get { return this.m_WaitDialog; }
            set { this.m_WaitDialog = value; }
        }
        /// <summary>
        /// 是否导出招标方
        /// </summary>
        public bool IsExportZb
        {
            get { return this.m_IsExportZb; }
            set { this.m_IsExportZb = value; }
        }
        /// <summary>
        /// 是否需要重算工程造价
        /// </summary>
        public bool IsNeedCalcProject
        {
            get { return this.m_IsNeedCalcProject; }
            set { this.m_IsNeedCalcProject = value; }
        }
        /// <summary>
        /// 是否组织招标关系下的投标方
        /// </summary>
        public bool IsZzTbMode
        {
            get { return m_IsZzTbMode; }
            set { m_IsZzTbMode = value; }
        }

        public string ZtbMode
        {
            get { return m_ZtbMode; }
            set { m_ZtbMode = value; }
        }
        /// <summary>
        /// 是否用于全国建设工程造价数据积累系统 导出 In V2017-2022-5
        /// </summary>
        public bool IsForQB
        {
            get { return m_IsForQB; }
            set { m_IsForQB = value; }
        }
        /// <summary>
        /// 单位工程级别导出附录F In V2022-8-41
        /// </summary>
        public bool IsXMFxf
        {
            get { return m_IsXMFxf; }
            set { m_IsXMFxf = value; }
        }

        public bool ChangeJss
        {
            get { return m_ChangeJss; }
            set { m_ChangeJss = value; }
        }

        public FjdzExportOption()
        {
            // Kind is filled once from the default KindPlus. Setting KindPlus afterwards leaves
            // Kind unchanged, so the two must be set together to stay consistent.
            this.m_KindPlus = FjDzType.MainProject;
            this.m_DzType = this.m_KindPlus.GetDzBtn();
            // The default layout is 福建县市建表格式. The version flags below read whatever DzBb holds at
            // the moment they are called.
            this.m_DzBb = DzBb.导则2017V0;
            this.m_IsRemoveLastLineBreak = false;
        }
        /// <summary>
        /// True only for the 工程量计算表 document type. The constructor never sets DzWdType, so it holds
        /// the enum's zero value until it is assigned.
        /// </summary>
        public bool IsOnlyList()
        {
            return (this.m_DzWdType == DzWdType.工程量计算表);

        }

        /// <summary>
        /// These flags compare DzBb by the guidelines' numbers (导则2017V0 = 0 up to 导则2024V2 = 8),
        /// so each flag holds for its guideline and every newer one.
        /// </summary>
        public bool 版本大于等于2017V1 { get => this.DzBb >= DzBb.导则2017V1; }
        public bool 版本大于等于2017V2 { get => this.DzBb >= DzBb.导则2017V2; }
        public bool 版本大于等于2017V3 { get => this.DzBb >= DzBb.导则2017V3; }
        public bool 版本大于等于2017V4 { get => this.DzBb >= DzBb.导则2017V4; }
        public bool 版本大于等于2017V5 { get => this.DzBb >= DzBb.导则2017V5; }
        public bool 版本大于等于2017V6 { get => this.DzBb >= DzBb.导则2017V6; }

        public bool 版本大于等于2024V1 { get => this.DzBb >= DzBb.导则2024V1; }

        /// <summary>
        /// The role flags read only KindPlus. GCLQD counts as 招标, 工程文件 and 承包人报表 at once. ZbBa is
        /// 招标 but fails 非业绩备案, which is true for every other kind, MainProject included.
        /// </summary>
        public bool 是投标 { get => m_KindPlus == FjDzType.TBSub; }

        public bool 是招标 { get => m_KindPlus == FjDzType.GCLQD || m_KindPlus == FjDzType.ZbBa; }
        public bool 非业绩备案 { get => m_KindPlus != FjDzType.ZbBa; }

        public bool 是工程文件 { get => m_KindPlus == FjDzType.GCLQD || m_KindPlus == FjDzType.MainProject; }

        public bool 是承包人报表 { get => m_KindPlus == FjDzType.GCLQD; }

        /// <summary>
        /// Both setters do nothing when WaitDialog is null, so export steps can report progress
        /// whether or not a dialog is attached.
        /// </summary>
        public void SetWaitDescription(string description)
        {
            if (this.m_WaitDialog != null)
            {
                this.m_WaitDialog.SetDescription(description);
            }
        }
        public void SetWaitCaption(string caption)
        {
            if (this.m_WaitDialog != null)
            {
                this.m_WaitDialog.SetCaption(caption);
            }
        }

        /// <summary>
        /// An option for one export: its name (Kind), whether the project is worked out first, the
        /// export kind (also KindPlus), how the bills are viewed, the export's control and
        /// no-action modes, the explanation written, and the data the bid record is checked
        /// against (JGTZData).
        /// </summary>
        public FjdzExportOption(string kind, bool isNeedCalcProject, FjDzType fjDzType, BetViewMode betViewMode,
            ExportControlMode controlMode, NoneActionMode noneActionMode, FjdzExplainDef explainDef, JgtzData jgtzData)
            : this()
        {
            this.m_DzType = kind;
            this.m_IsNeedCalcProject = isNeedCalcProject;
            this.m_KindPlus = fjDzType;
            this.BetViewMode = betViewMode;
            this.ControlMode = controlMode;
            this.NoneActionMode = noneActionMode;
            this.ExplainDef = explainDef;
            this.JGTZData = jgtzData ?? new JgtzData();
        }

        /// <summary>
        /// The export kind (the same as KindPlus).
        /// </summary>
        public FjDzType FjDzType
        {
            get { return m_KindPlus; }
            set { m_KindPlus = value; }
        }

        public BetViewMode BetViewMode { get; set; }
        public ExportControlMode ControlMode { get; set; }
        public NoneActionMode NoneActionMode { get; set; }
        public FjdzExplainDef ExplainDef { get; set; }

        /// <summary>
        /// The witnessed cost data (见证造价数据) the bid record is checked against.
        /// </summary>
        public JgtzData JGTZData { get; set; }

        // The bid export window's choices: the file name, the full path, the file format and its shown name, and
        // whether the export is chosen.
        public string Path { get; set; }
        public string FullPath { get; set; }
        public DzFileFormat DzVersion { get; set; }
        public string GroupType { get; set; }
        public bool IsChecked { get; set; }

        /// <summary>
        /// The option of the 安徽省 paper bid rule (纸质投标文件报价表和工程量清单的编制规则): the bid
        /// price report, read only, of the bill view.
        /// </summary>
        public static readonly FjdzExportOption 安徽省纸质投标文件报价表和工程量清单的编制规则 = new FjdzExportOption(
            "安徽省纸质投标文件报价表和工程量清单的编制规则", false, FjDzType.投标报价报表
            , BetViewMode.清单, ExportControlMode.只读, NoneActionMode.不操作
            , FjdzExplainDef.定额说明UnitIncludedLabourAssemblySet, null);
    }
}
