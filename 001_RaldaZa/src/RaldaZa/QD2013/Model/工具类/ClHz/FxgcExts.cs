using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model.工具类.ClHz
{
    /// <summary>
    /// 分项工程的汇总扩展信息
    /// </summary>
    public class FxgcExts
    {
        /// <summary> 是否做主辅分离 </summary>
        public bool ISZffl { get; set; }

        /// <summary> 分项工程类型："1"、"2"、"3"、"5" 等 </summary>
        public string TYPE { get; set; }

        /// <summary> 临时分项信息；不是临时分项时为 null </summary>
        public TempFxInfo TempFxInfo { get; set; }

        /// <summary> 汇总设置：1 时汇总项取 GYJWCZGS1 </summary>
        public int HZSZ { get; set; }

        public Dictionary<string, HzCondition> HzConditions { get; set; } = new Dictionary<string, HzCondition>();

        public Dictionary<string, string> HzOptions { get; set; } = new Dictionary<string, string>();

        /// <summary> 计价版本（价格库的城市） </summary>
        public string MoneyCalcVer { get; set; }

        /// <summary> 汇总标记；非空时取保存的扩展状态 </summary>
        public string ClMark { get; set; }
    }

    /// <summary>
    /// 临时分项信息
    /// </summary>
    public class TempFxInfo
    {
        public TempFX Xslx { get; set; }
    }

    /// <summary>
    /// 分项的显示类型
    /// </summary>
    public enum TempFX
    {
        正常分项,
        临时分项,
    }

    /// <summary>
    /// 清单项目的清单类别：GCL 工程量清单，JTGC 具体工程
    /// </summary>
    public enum ListType
    {
        GCL,
        JTGC,
    }

    /// <summary>
    /// 清单项目的汇总扩展信息
    /// </summary>
    public class XmExts
    {
        public ListType ListType { get; set; }
    }

    /// <summary>
    /// 单位目录的汇总扩展信息：HzActive 为 1 时参加汇总
    /// </summary>
    public class DanweiExts
    {
        public int HzActive { get; set; }
    }

    /// <summary>
    /// 单位目录：自身是一条消耗量记录（HLRec）的目录
    /// </summary>
    public interface Danwei
    {
        DanweiExts getExt();

        Element InnerElement { get; }
    }

    /// <summary>
    /// 分项工程下的汇总节点（规格、专题、分类）
    /// </summary>
    public class ClHzNode : Element
    {
        public IEnumerable<T> GetChildren<T>() where T : Element
        {
            return this.OfClass<T>(false);
        }
    }

    /// <summary>
    /// 分项工程的规格；getActiveGG 为其激活的清单规格
    /// </summary>
    public class Fxgg : ClHzNode
    {
        public Xmgg ActiveGG { get; set; }

        public virtual Xmgg getActiveGG()
        {
            return this.ActiveGG;
        }
    }

    /// <summary>
    /// 清单规格：其下为清单分类（Xmfl）与清单项目（Xm）
    /// </summary>
    public class Xmgg : Fxgg
    {
        public string DmOid { get; set; }

        /// <summary> 计算体积 </summary>
        public double JsVolume { get; set; }

        public UnitSystemConfig UnitSystemConfig { get; set; } = new UnitSystemConfig();

        public WzjCorrespondModel WzjCorrespondModel { get; set; } = new WzjCorrespondModel();

        public ClHzOption ClHzOption { get; set; } = new ClHzOption();

        /// <summary> 规格的小计合计列表 </summary>
        public HzJgList XjhjList { get; set; } = new HzJgList();

        public override Xmgg getActiveGG()
        {
            return this.ActiveGG ?? this;
        }
    }

    public class Xmfl : ClHzNode
    {
    }

    /// <summary>
    /// 清单项目（工程量清单项目或其他项目）
    /// </summary>
    public class Xm : XmItem
    {
        private readonly XmExts _ext = new XmExts();

        public string CategoryString { get; set; }

        public string Caption { get; set; }

        public XmExts getExt()
        {
            return _ext;
        }
    }

    /// <summary> 预算规格 </summary>
    public class Ysgg : Fxgg
    {
    }

    public class Ysfl : ClHzNode
    {
    }

    public class Ysxm : Xm
    {
    }

    /// <summary> 外协分层施工规格 </summary>
    public class WxFcslgg : Fxgg
    {
    }

    public class WxFcslfl : ClHzNode
    {
    }

    public class WxFcslxm : Xm
    {
    }

    /// <summary>
    /// 分项工程的专题：其下为规格
    /// </summary>
    public class FxgcZt : ClHzNode
    {
        public IEnumerable<Xmgg> GetChildren()
        {
            return this.OfClass<Xmgg>(false);
        }
    }

    /// <summary>
    /// 分项工程的切换行，按 ConvertMoreInfo.Value2 排序处理
    /// </summary>
    public class FxgcSwitch : ClHzNode
    {
        public ConvertMoreInfo ConvertMoreInfo { get; set; } = new ConvertMoreInfo();
    }

    public class ConvertMoreInfo
    {
        public int Value2 { get; set; }
    }

    /// <summary>
    /// 规格的单位制：体积单位与显示位数；GetVolumeParse 按显示位数取体积
    /// </summary>
    public class UnitSystemConfig
    {
        public string VolumeUnit { get; set; }

        public int VolumeDisplayPoints { get; set; } = 4;

        /// <summary>
        /// 从本单位制到另一单位制的体积换算；单位制之间没有登记的换算，为 null（调用方改按 GetVolumeParse 取体积）
        /// </summary>
        public Func<double, double> GetVolumePre(UnitSystemConfig target)
        {
            return null;
        }

        public double GetVolumeParse(double volume)
        {
            return Math.Round(volume, this.VolumeDisplayPoints, MidpointRounding.AwayFromZero);
        }
    }

    /// <summary>
    /// 规格的主辅对应：IsDoZffl 为是否做主辅分离，ZFFLGCL 给出消耗量在主辅分离后的工程量
    /// </summary>
    public class WzjCorrespondModel
    {
        public bool IsDoZffl { get; set; }

        /// <summary>
        /// 主辅分离后的工程量：不做主辅分离时为 0，否则为给定工程量
        /// </summary>
        public double ZFFLGCL(QObject hlItem, double gcl)
        {
            return this.IsDoZffl ? gcl : 0;
        }
    }
}
