/*
 * Plain settings holder of eight System.Drawing colours, one per row kind, with no logic or
 * defaults of its own; any colour not assigned stays Color.Empty.
 */
using System.Drawing;

namespace RaldaZa.QD2013.QDCommon
{
public class InterfaceColorConfig
{
    /// <summary>
    ///     清单
    /// </summary>
    public Color ColorForQd { get; set; }

    /// <summary>
    ///     定额
    /// </summary>
    public Color ColorForDe { get; set; }

    public Color ColorForXj { get; set; }

    public Color ColorForFbfx { get; set; }

    public Color ColorForZc { get; set; }

    public Color ColorForBcp { get; set; }

    public Color ColorForBcphl { get; set; }

    public Color ColorForFgde { get; set; }
}
}
