/*
 * Carries the outcome of a view, either a cancel marker or the items it returned. The private
 * constructor leaves Cancel and Ok as the only ways to build one. Canceled and HsItems can't be
 * changed after creation, and Ok throws ArgumentNullException when given null items.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QdParametric
{
    /// <summary>
    /// 展示结果
    /// </summary>
    public class HsViewResult
    {
        private IEnumerable<HsBase> _hsItems;
        private bool _canceled;

        /// <summary>
        /// 取消
        /// </summary>
        public static HsViewResult Cancel()
        {
            // HsItems is never set here, so it stays null for a canceled result.
            return new HsViewResult { Canceled = true };
        }

        /// <summary>
        /// 显示成功
        /// </summary>
        public static HsViewResult Ok(IEnumerable<HsBase> result)
        {
            return new HsViewResult { HsItems = result, Canceled = false };
        }

        private HsViewResult()
        {
        }

        /// <summary>
        /// 取项目
        /// </summary>
        public IEnumerable<HsBase> HsItems
        {
            get => _hsItems;
            private set => _hsItems = value ?? throw new ArgumentNullException();
        }

        /// <summary>
        /// 中断
        /// </summary>
        public bool Canceled { get => _canceled; private set => _canceled = value; }
    }
}
