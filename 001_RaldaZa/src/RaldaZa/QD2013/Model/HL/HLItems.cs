using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A grid project's line item (线路, 杆塔, 设备, ...), the kinds the automatic conversion's form opens the fee
    /// dialog (HLDialog) on; a project of this program holds none.
    /// </summary>
    public class HLBase : XmItem
    {
    }

    /// <summary>
    /// 线路: a line, with its towers (HLGTTJ) under it.
    /// </summary>
    public class HLXL : HLBase
    {
        public List<HLGTTJ> Nodes { get; } = new List<HLGTTJ>();
    }

    /// <summary>
    /// 杆塔: a tower of a line.
    /// </summary>
    public class HLGTTJ : HLBase
    {
    }

    /// <summary>
    /// 设备 (受电设备): a device.
    /// </summary>
    public class HLSZ : HLBase
    {
    }

    /// <summary>
    /// 引接线路段: a connecting line section.
    /// </summary>
    public class HLYJXLD : HLXL
    {
    }

    /// <summary>
    /// 费用线路: a line that only carries a fee.
    /// </summary>
    public class HLFY : HLXL
    {
    }
}

namespace RaldaZa.QD2013.Model.HL
{
    /// <summary>
    /// 分段: a section of a grid line.
    /// </summary>
    public class HLFD : HLBase
    {
    }

    /// <summary>
    /// 分线: a branch of a grid line.
    /// </summary>
    public class HLFX : HLBase
    {
    }
}
