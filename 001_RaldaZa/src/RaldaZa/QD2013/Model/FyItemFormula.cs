/*
 * Evaluates a fee item's formula and applies rate copies. FyItemFormula.Execute asks the owning
 * item's CalcEx to evaluate Text and stores the result in HJ. FyItemApply copies a source item's
 * FL onto a target only when a condition on the target holds.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 费用项的一条公式：Execute 按费用项所在表算出公式（$n 为同表序号 n 的金额）并记入该项的 HJ
    /// </summary>
    [Serializable]
    public class FyItemFormula
    {
        public FyItemFormula(FyItem owner, string text)
        {
            Owner = owner;
            Text = text;
        }

        public FyItem Owner { get; private set; }

        public string Text { get; set; }

        /// <summary>
        /// 算出时记入 HJ 并返回 true；force 为 false 时公式为空则不动
        /// </summary>
        public bool Execute(bool force)
        {
            double value;
            string baseStr;
            if (!Owner.CalcEx(Text, Owner, null, out value, out baseStr))
            {
                // When evaluation fails, HJ is zeroed only if force is true; otherwise the
                // previous total stays and false is returned.
                if (force)
                    Owner.HJ = 0;
                return false;
            }
            Owner.HJ = value;
            return true;
        }
    }

    /// <summary>
    /// 一次待定的套费率（FyItem.ApplyAt 所得）：IF 的条件对目标成立时，目标取来源的费率
    /// </summary>
    public class FyItemApply
    {
        private readonly FyItem _source;
        private readonly FyItem _target;

        public FyItemApply(FyItem source, FyItem target)
        {
            _source = source;
            _target = target;
        }

        public bool IF(Func<FyItem, bool> condition)
        {
            if (!condition(_target))
                return false;
            // The rate is copied only after the condition passes; a false condition leaves the
            // target's FL untouched.
            _target.FL = _source.FL;
            return true;
        }
    }
}
