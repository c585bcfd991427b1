/*
 * Assigns AutoSerial numbers to child items by reading existing DUR_BM codes as integers and
 * stepping past numbers already taken. GenNewBm counts upward from the highest code, and from 401
 * or 101 for Fhsm children. GenFirstBm mirrors this downward from 0 and from 399. The catalog
 * overloads run either method over every non-SfDbz item under each JgshItems entry. Codes that
 * fail int.TryParse count as 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model;


namespace RaldaZa.QD2013.Model
{
    public class QdBmHelper
    {
        GcCatalog _catalog;
        Dictionary<string, int> _dict;
        bool _IgnoreGclEmpty;
        bool _IgnoreGctzEmpty;
        bool _IgnoreBzbm;

        public QdBmHelper()
        {

        }
        public QdBmHelper(GcCatalog catalog, bool realTime = true,bool IgnoreGclEmpty=false,bool IgnoreGctzEmpty=false,bool IgnoreBzbm=false)
        {
            _catalog = catalog;
            _IgnoreGclEmpty = IgnoreGclEmpty;
            _IgnoreGctzEmpty = IgnoreGctzEmpty;
            _IgnoreBzbm=IgnoreBzbm;

        }
        /// <summary>
        /// Visits only the JgshItems whose "BC-GLBM" key is not in Setting.LstIgnoreGlbm; it needs
        /// a catalog from the second constructor.
        /// </summary>
        private void ForEach(Action<XmItem>  func)
        {

            _catalog.JgshItems.ForEach(xm =>
            {

                if (!_catalog.Setting.LstIgnoreGlbm.Contains(xm.BC + "-" + xm.GLBM))
                {
                    func(xm);

                }


            });

        }



        /// <summary>
        /// Returns the highest parsed DUR_BM, or 0 when there are none.
        /// </summary>
        private int GetMaxXh(XmItem xmItem)
        {
            int maxxh = 0;
            xmItem.GcDurItems.ForEach(p =>
            {
                int curXh;
                int.TryParse(p.DUR_BM, out curXh);
                if (curXh > maxxh) maxxh = curXh;
            });
            return maxxh;
        }
        /// <summary>
        /// Returns all parsed DUR_BM values above 400, in item order.
        /// </summary>
        private List<int> GetMaxXhForFix(XmItem xmItem)
        {

            List<int> listA = new List<int>();
            xmItem.GcDurItems.ForEach(p =>
            {
                int curXh;
                int.TryParse(p.DUR_BM, out curXh);
                if (curXh > 400) listA.Add(curXh);
            });
            return listA;
        }
        private void UpdateDirt(string ybh)
        {
        }
        /// <summary>生成新的编码</summary>
        public void GenNewBm(XmItem xmItem)
        {
            // setA is not reset between children, so each child also avoids numbers seen on
            // earlier children. Example: the first child has codes 2 and 3, and the second has 1
            // and 2. The second starts at 2, finds 3 taken and 4 free, and gets AutoSerial 3.
            List<int> setA = new List<int>();
            //工程清单
            foreach (XmItem xmitem in xmItem.Childs)
            {
                int maxxh = 0;
                xmitem.GcDurItems.ForEach(p =>
                {
                    int curXh;
                    int.TryParse(p.DUR_BM, out curXh);
                    setA.Add(curXh);
                    if (curXh > maxxh) maxxh = curXh;

                });
                int tmpMax = 0;
                while (setA.Contains(tmpMax = maxxh + 1))
                {
                    maxxh = tmpMax;
                }
                xmitem.AutoSerial = maxxh;
            }
            //补充子目和标记子目的名称编号
            //措施项目
            int fixXh = 400 + 1;
            int qdfixXh = 100 + 1;
            // setA is replaced by the codes above 400, so for items whose AutoSerial is 100 the
            // search from 101 finds no collision and yields 101.
            setA = GetMaxXhForFix(xmItem);
            foreach (XmItem xmitem in xmItem.FhsmAllChilds)
            {

                int tmpMax = 0;
                if (xmitem.AutoSerial == 100)
                {


                    while (setA.Contains(qdfixXh))
                    {
                        qdfixXh = qdfixXh + 1;
                    }
                    xmitem.AutoSerial = qdfixXh;
                }
                else
                {
                    // fixXh carries over between items and advances only while the next number is
                    // taken. Example: with 402 and 403 present, it goes 401, 402, 403 and stops.
                    while (setA.Contains(tmpMax = fixXh + 1))
                    {
                        fixXh = tmpMax;
                    }
                    xmitem.AutoSerial = fixXh;
                }


            }



            foreach (XmItem xmitem in xmItem.BzGclChilds)
            {
                int maxxh = 0;
                xmitem.GcDurItems.ForEach(p =>
                {
                    int curXh;
                    int.TryParse(p.DUR_BM, out curXh);
                    setA.Add(curXh);
                    // maxxh is the last code seen in 401..599 or above 1000, in item order, not
                    // necessarily the largest; it stays 0 when no code qualifies.
                    if (((curXh > 400) && (curXh < 600)) || (curXh > 1000)) maxxh = curXh;

                });
                int tmpMax = 0;
                while (setA.Contains(tmpMax = maxxh + 1))
                {
                    maxxh = tmpMax;
                }
                xmitem.AutoSerial = maxxh;
            }


        }
        /// <summary>
        /// Computes one number with the same rules as the Fhsm loop in GenNewBm, returning it
        /// instead of assigning AutoSerial.
        /// </summary>
        public int GenNewBmForFix(XmItem xmItem)
        {

            //措施项目
            int fixXh = 400 + 1;
            int qdfixXh = 100 + 1;
            List<int> setA = GetMaxXhForFix(xmItem);
            int tmpMax = 0;
            if (xmItem.AutoSerial == 100)
            {


                while (setA.Contains(qdfixXh))
                {
                    qdfixXh = qdfixXh + 1;

                }
                return qdfixXh;
            }
            else
            {
                while (setA.Contains(tmpMax = fixXh + 1))
                {
                    fixXh = tmpMax;

                }
                return fixXh;
            }
        }

        /// <summary>
        /// Raises property-change notifications for DUR_BM and DUR_MXBM on every DurItem; no values
        /// are changed here.
        /// </summary>
        public void ClearDirByBm(XmItem xmItem)
        {


            xmItem.DurItems.ForEach(p =>
            {

                p.PropChanged("DUR_BM");
                p.PropChanged("DUR_MXBM");

            });
        }
        /// <summary>
        /// Uses the catalog passed in, not the constructor's, and skips the LstIgnoreGlbm filter;
        /// prepareAction runs right before each item is numbered.
        /// </summary>
        public void GenNewBm(GcCatalog catalog, Action<XmItem> prepareAction = null)
        {

            catalog.JgshItems.ForEach(gc => gc.AllChilds.ForEach(xm =>
            {
                if (!xm.SfDbz)
                {
                    if (prepareAction != null) prepareAction(xm);
                    GenNewBm(xm);
                }
            }));


        }
        public void GenFirstBm(GcCatalog catalog, Action<XmItem> prepareAction = null)
        {
            catalog.JgshItems.ForEach(gc => gc.AllChilds.ForEach(xm =>
            {
                if (!xm.SfDbz)
                {
                    if (prepareAction != null) prepareAction(xm);
                    GenFirstBm(xm);
                }
            }));


        }
        /// <summary>
        /// Mirror of GenNewBm counting downward. maxxh only follows codes below 0, so with
        /// non-negative codes it stays 0, then moves down while the next lower number is taken.
        /// </summary>
        public void GenFirstBm(XmItem xmItem)
        {
            List<int> setA = new List<int>();
            //工程清单
            foreach (XmItem xmitem in xmItem.Childs)
            {
                int maxxh = 0;
                xmitem.GcDurItems.ForEach(p =>
                {
                    int curXh;
                    int.TryParse(p.DUR_BM, out curXh);
                    setA.Add(curXh);
                    if (curXh < maxxh) maxxh = curXh;

                });
                int tmpMax = 0;
                while (setA.Contains(tmpMax = maxxh - 1))
                {
                    maxxh = tmpMax;
                }
                xmitem.AutoSerial = maxxh;
            }
            //补充子目和标记子目的名称编号
            int fixXh = 400 - 1;
            setA = GetMaxXhForFix(xmItem);
            foreach (XmItem xmitem in xmItem.FhsmAllChilds)
            {
                int tmpMax = 0;
                // At this point setA holds only codes above 400, so fixXh-1 is never found and
                // every Fhsm item gets 399.
                while (setA.Contains(tmpMax = fixXh - 1))
                {
                    fixXh = tmpMax;
                }
                xmitem.AutoSerial = fixXh;

            }


            foreach (XmItem xmitem in xmItem.BzGclChilds)
            {
                int maxxh = 0;
                xmitem.GcDurItems.ForEach(p =>
                {
                    int curXh;
                    int.TryParse(p.DUR_BM, out curXh);
                    setA.Add(curXh);
                    // Example: codes 404 then 405 make maxxh 405; 404 is taken, so when 403 is
                    // free AutoSerial becomes 404.
                    if (((curXh > 400) && (curXh < 600)) || (curXh > 1000)) maxxh = curXh;

                });
                int tmpMax = 0;
                while (setA.Contains(tmpMax = maxxh - 1))
                {
                    maxxh = tmpMax;
                }
                xmitem.AutoSerial = maxxh;
            }


        }
        /// <summary>清单序号
        /// </summary>
        private int GetFirstXh(XmItem xmItem)
        {
            // Collects the parsed codes of all siblings, including this item. Returns the first
            // one, or -1 when no sibling has DUR_BM entries.
            List<int> setA = new List<int>();
            //工程清单
            foreach (XmItem xmitem in xmItem.Parent.Childs)
            {

                xmitem.GcDurItems.ForEach(p =>
                {
                    int curXh;
                    int.TryParse(p.DUR_BM, out curXh);
                    setA.Add(curXh);
                    

                });
            }
            if (setA.Count == 0) return -1;
            else return setA.First();

        }

    }



}
