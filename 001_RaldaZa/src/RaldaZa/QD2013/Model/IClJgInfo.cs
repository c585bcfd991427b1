/*
 * Extends IClInfo, and through it IBasseClInfo, with a settable string FDJ.
 */
using RaldaZa.Collections;

namespace RaldaZa.QD2013.Model
{
    public interface IClJgInfo : IClInfo, IBasseClInfo
    {
        string FDJ { get; set; }
    }
}
