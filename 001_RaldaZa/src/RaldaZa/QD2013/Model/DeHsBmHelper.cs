/*
 * Works on one catalog's item data for items tied to another item. It removes the HBDJBZ "5" items
 * that point at a given item, finds an item by BM and HSIdent, and gives the next free HSIdent for
 * a BM. Each call reads the catalog's current data through SGetXmData.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 每个工程文件都会新建一个Instance来识别整个工程文件里的项目，可能需要static的CalcModel来取数
    /// </summary>
    public class DeHsBmHelper
    {
        private GcCatalog _gcCatalog;

        private Dictionary<string, List<XmItem>> _cache;

        private Dictionary<string, int> _maxXh;

        public DeHsBmHelper(GcCatalog catalog)
        {
            _gcCatalog = catalog;
            Init();
        }

        /// <summary>
        /// 初始化缓存
        /// </summary>
        private void Init()
        {
            _cache = new Dictionary<string, List<XmItem>>();
            _maxXh = new Dictionary<string, int>();
        }

        public void DeleteHsXm(XmItem xm)
        {
            // The matches are copied with ToList first, so deleting does not disturb the
            // enumeration, and each linked item's ShiftXm is cleared before DeleteOneData.
            List<XmItem> list = _gcCatalog.SGetXmData().Where(p => p.HBDJBZ.Equals("5") && p.ShiftXm == xm).ToList();
            foreach (XmItem xmItem in list)
            {
                xmItem.ShiftXm = null;
                _gcCatalog.DeleteOneData(xmItem);
            }
        }

        private int GetMaxXh(string bh)
        {
            return _gcCatalog.SGetXmData().Where(p => p.BM == bh).Select(p => p.XH).Max();
        }


        /// <summary>
        /// 判断其中有没有此XmItem
        /// </summary>
        /// <param name="bh"></param>
        /// <param name="ident"></param>
        /// <returns></returns>
        public XmItem GetItemByBhAndHsIdent(string bh, int ident)
        {
            // Null entries are skipped; returns null when no item matches.
            return _gcCatalog.SGetXmData().FirstOrDefault(x => x != null && x.BM == bh && x.HSIdent == ident);
        }


        /// <summary>
        /// 返回对象的HSIdent，不会修改XmItem
        /// </summary>
        /// <param name="xm"></param>
        /// <returns></returns>
        public int GenDeHsIdent(XmItem xm)
        {
            // Returns one past the largest HSIdent among items with the same BM; e.g. 1, 2 and 4
            // give 5. xm itself is counted if it is in the data, and with no item of that BM, Max
            // throws InvalidOperationException.
            int maxHSIdent = _gcCatalog.SGetXmData().Where(p => p.BM == xm.BM).Select(p => p.HSIdent).Max();

            return maxHSIdent + 1;
        }

        private void InsertAfterSameBm(XmItem xm)
        {
            XmItem first =
                _gcCatalog.AllSortedXmData.Reverse().FirstOrDefault(
                    x =>
                        x != null && (x.BM == xm.BM));
            if (first != null)
            {
                _gcCatalog.InsertGcDataAfter(xm, first);
            }
            else
            {
                _gcCatalog.InsertGcData(xm);
            }
        }
    }
}
