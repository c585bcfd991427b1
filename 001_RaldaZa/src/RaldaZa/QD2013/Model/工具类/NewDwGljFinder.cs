/*
 * Groups 主材 and 设备 material rows under a key made from name, spec, unit and code so callers can
 * look them up by that key. The constructor only stores the rows. BulidCache fills the dictionary
 * once under a lock, and GetMcGgClDict starts that build on first use and returns the dictionary.
 * Only rows whose source type is 计价材料 or 定额 are indexed, and under one key each DEDMBH keeps only
 * the first row seen.
 */
using DevExpress.Spreadsheet;
using NPOI.SS.Formula.Functions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model.工具类
{
    /// <summary>
    /// 单价构成定额查询类
    /// </summary>
    public class NewDwGljFinder
    {
        private IEnumerable<材料.DwJgclItem> _clSbItems;
        private GcPayTaxMode _payTaxMode;
        public NewDwGljFinder(IEnumerable<材料.DwJgclItem> clSbItems, GcPayTaxMode payTaxMode)
        {
            _clSbItems = clSbItems;
            _payTaxMode = payTaxMode;
        }

        /// <summary>
        /// 值1：名称为“主材”“设备”基于名称规格等建立的hashkey
        /// </summary>
        /// <param name="clSbItem"></param>
        /// <returns></returns>
        public static string GetMcGgHashKey1(材料.DwJgclItem clSbItem)
        {
            // Concatenates MC, GG, DW and BH in that order and strips every space: MC "主材", GG "DN
            // 20", DW "m", BH "01" gives "主材DN20m01". A null part adds nothing.
            return (clSbItem.MC + clSbItem.GG + clSbItem.DW + clSbItem.BH).Replace(" ", "");
        }

        //快速通过向下定额名称查找材料的，注意 由于向下名称结构灵活因此具有不完备性，当名称的及规格型号相同且客户端不匹配时，会匹配到多条
        private IDictionary<string, IEnumerable<材料.DwJgclItem>> _mcggdwcl;
        //缓存1
        private IDictionary<string, IEnumerable<材料.DwJgclItem>> _mccl;
        //缓存2
        private IDictionary<string, IEnumerable<材料.DwJgclItem>> _ggcl;
        //缓存3
        private IDictionary<string, IEnumerable<材料.DwJgclItem>> _mcggcl;
        /// <summary>
        /// Set only after the dictionary is filled, and volatile, so a thread that sees true
        /// outside the lock also sees the finished dictionary.
        /// </summary>
        private volatile bool _mcggbuilded;
        private object _lock = new object();

        /// <summary>
        /// 根据计价材料及定额单价文件定额材料构建名称及规格查询字典,并不一定会完全查询
        /// </summary>
        private void BulidMcGgCache()
        {
            _mccl = new Dictionary<string, IEnumerable<材料.DwJgclItem>>();
            _ggcl = new Dictionary<string, IEnumerable<材料.DwJgclItem>>();
            _mcggcl = new Dictionary<string, IEnumerable<材料.DwJgclItem>>();

            foreach (var item in _clSbItems)
            {
                //只取名称为主材的
                if ((item.SourceType == (int)Enums.InputSourceType.计价材料 || item.SourceType == (int)Enums.InputSourceType.定额) && (MathUtils.equalsWith(item.MC, "主材") || MathUtils.equalsWith(item.MC, "设备")))
                {
                    string mcGgHasHkey = GetMcGgHashKey1(item);
                    //不同的可能存在相同的规格及型号
                    if (_mcggdwcl.ContainsKey(mcGgHasHkey))
                    {
                        //如果同一定额内有相同的名称规格型号材料则忽略，目前看来这种情况不会发生
                        var items = _mcggdwcl[mcGgHasHkey].Where(x => x.DEDMBH == item.DEDMBH);
                        // A row whose DEDMBH is already under this key is dropped, so the first
                        // one wins. Otherwise the list is copied with the new row appended.
                        if (items != null && items.Count() > 0)
                            ;
                        else
                            _mcggdwcl[mcGgHasHkey] = new List<材料.DwJgclItem>(_mcggdwcl[mcGgHasHkey]) { item };
                    }
                    else
                        _mcggdwcl.Add(mcGgHasHkey, new List<材料.DwJgclItem>() { item });
                }
            }
        }

        /// <summary>
        /// 共主体使用，构建如材名称及规格缓存
        /// </summary>
        /// <returns></returns>
        public bool BulidCache()
        {
            if (this._mcggbuilded)
                return true;
            // With no rows nothing is built and the flag stays false, so each later call checks
            // again.
            if(_clSbItems.Count() == 0)
                return false;
            lock (_lock)
            {
                // Checked again inside the lock so that a thread that waited here does not
                // rebuild.
                if (this._mcggbuilded)
                    return true;
                // Created before the build because BulidMcGgCache adds into this field rather than
                // creating it.
                _mcggdwcl = new Dictionary<string, IEnumerable<材料.DwJgclItem>>();
                BulidMcGgCache();
                this._mcggbuilded = true;
                return true;
            }
            
        }

        /// <summary>
        /// 根据材料名称及规格查询在定额单价文件中的信息
        /// </summary>
        /// <returns></returns>
        public IDictionary<string, IEnumerable<材料.DwJgclItem>> GetMcGgClDict()
        {
            // Builds on the first call. When the row set is empty the build is skipped and the
            // field is returned as it stood.
            if (_mcggbuilded == false)
                BulidCache();
            return _mcggdwcl;
        }
    }
}
