/*
 * An AdjustmentBase subclass with two lazily created members, a balance flag that is mirrored into
 * its helper, and two lists that start empty.
 */
using RaldaZa.QD2013.QDBusiness.文件调整;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDBusiness
{
    public class FyDeAdjustment : AdjustmentBase
    {
        private FydeTzAssistHelper _assistHelper;
        private FydeTzAssistHelper AssistHelper
        {
            // The helper is built on first read and given this adjustment. Setting it to null
            // makes the next read build a fresh one.
            get { return _assistHelper = _assistHelper ?? new FydeTzAssistHelper(this); }
            set { _assistHelper = value; }
        }

        private bool _balanced;
        private bool Balanced
        {
            get { return _balanced; }
            set
            {
                // The chained assignment runs right to left: value goes into the helper's
                // Balanceds first and then into _balanced. The getter returns only the local copy.
                _balanced = AssistHelper.Balanceds = value;
            }
        }

        private string _dwsfh;
        /// <summary>
        /// Fetched once from WjtzUtils.GetSafeDwh and cached. If that call returns null, it is
        /// called again on the next read.
        /// </summary>
        private string Dwsfh { get { return _dwsfh = _dwsfh ?? WjtzUtils.GetSafeDwh(); } set { _dwsfh = value; } }

        private readonly bool _isDa;
        /// <summary>
        /// 费用定额聚合列
        /// </summary>
        private List<FyDeAdjustmentConfigItem> _fydeCollect = new List<FyDeAdjustmentConfigItem>();
        /// <summary>
        /// 费用定额取费项索引
        /// </summary>
        private List<FydeAdjustmentQgfItem> _fydeQgfKeys = new List<FydeAdjustmentQgfItem>();

    }
}
