/*
 * Holds a predicted value, a current value and a message for ValuePredict.
 */
using RaldaZa.Framework.Common.CustormException;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.PrjCalc;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.Framework.Common;
using RaldaZa.QD2013.QDCommon.Utils;
using RaldaZa.TemplateEngine.Docx;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    /// <summary>
    /// 整体调整预测类
    /// </summary>
    public class ValuePredict
    {
        /// <summary>
        /// Nullable doubles, so null stays distinct from a real value of 0.
        /// </summary>
        private double? _predictValue;
        private double? _currentValue;
        private string _message;
    }
}
