// XmTz.ReBuildByText (目录.清单特征文本转列表), moved here from XmTz.cs; it goes through the
// feature templates (DBTempl) and the cost details (DbCosFuDetail).
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Extension;
using RaldaZa.QD2013.Core;
using System;
using System.Linq;
using RaldaZa.QD2013.BLL;

namespace RaldaZa.QD2013.Model
{
    public partial class XmTz
    {
        /// <summary>
        /// 先清除数据，再按照字符串重建工程特征
        /// </summary>
        /// <param name="value"></param>
        public void ReBuildByText(string value, bool isHaveXmMc = false, bool useText = false, bool clearData = true, bool clearXh = true)
        {
            // The keys "1" to "6" are the feature levels that currentXh tracks, and the values are
            // what the callback below hands to each level's entry.
            var map = new QdStyleKeyValueList<string, int>
            {
                {"1",2},
                {"2",1},
                {"3",1},
                {"4",4},
                {"5",1},
                {"6",1}
            };
            QdStyleKeyValueList<string, string> currentXh = new QdStyleKeyValueList<string, string>();
            // An entry whose key map lacks is added to map with 0, so a level outside "1" to "6"
            // starts from "0".
            currentXh.EntryInvoked = entry => {if (!map.ContainsKey(entry.Key)) {map.Add(entry.Key,0);};entry.Value = map[entry.Key].ToString();};
            // Seeds currentXh with one entry per level of map, in map's order.
            foreach (var x in map)
            {
                currentXh.Add(x.Key);
            }
            // In text mode the raw value and the UseText flag are stored and XmTzItems is left as
            // it stands.
            if (useText)
            {
                Text = value;
                UseText = true;
            }
            else
            {
                // A feature kept as text only has no list yet.
                if (XmTzItems == null)
                    XmTzItems = new GcKeyValueList<XmTzItem>(this);
                //清除原数据
                if(clearData)
                    XmTzItems.Clear();

                //XmTzItem层级号namelvl,初始层级
                if (clearXh)
                    currentXh.SetSubsequent("0");

                // The fixed "项目名称" item (key "1.1", parent "Root") goes in ahead of any parsed
                // line.
                if (isHaveXmMc)
                {
                    XmTzItem xmtzItem = new XmTzItem();
                    xmtzItem.LB = "0";
                    xmtzItem.XH = "1";
                    xmtzItem.Owner = XmTzItems;
                    xmtzItem.GC.Key = "1.1";
                    xmtzItem.ParentGC.Key = "Root";
                    xmtzItem.MC = "项目名称";
                    XmTzItems.Add(xmtzItem.GC.Key, xmtzItem);
                }

                DBTempl _tmpl = new DBTempl();
                var item="";
                // Dropping "\r" lets both CRLF and LF text split into the same lines.
                var arr = value.Replace("\r", "").Split('\n');
                for (int i = 0; i < arr.Length; i++)
                {
                    item = arr[i];
                    if (item.Trim() == "")
                        continue;

                    var arr1 = item.Split(':');

                    // Only lines with exactly one half-width ':' count, so "a:b:c" and a line
                    // without ':' are skipped.
                    if (arr1.Length != 2)
                        continue;

                    var mc=arr1[0];

                    // A name with no feature template is skipped, and the template supplies the
                    // level (LB).
                    var mcType = _tmpl.GetXmTzTemplByMc(mc);
                    if (mcType == null)
                        continue;

                    var xmtz = new XmTzItem();
                    xmtz.LB = mcType.LB;

                    // The item's level and those under it start again, so the path is its parent's;
                    // the item takes the number after the last one of its level.
                    int lastXh = currentXh[xmtz.LB].ToInt();
                    currentXh[xmtz.LB] = "0";
                    currentXh.SetSubsequent("0");
                    currentXh.NoValueStringify = false;
                    xmtz.ParentGC.Key = currentXh.ToString();
                    currentXh.NoValueStringify = true;

                    // The first item of a level is 1, each next one the number after the last.
                    if (lastXh > 0)
                    {
                        // The number is one past the level's last, so a last of 2 gives "3".
                        xmtz.XH = (lastXh + 1).ToString();
                    }
                    else
                        xmtz.XH = "1";
                    // When an item already holds the parent's key, numbering restarts at "1"
                    // whatever lastXh was.
                    if (XmTzItems.ContainsKey(xmtz.ParentGC.Key))
                        xmtz.XH = "1";

                    // Storing XH at its level and zeroing the levels below makes the next deeper
                    // item start again at 1, and its key is built like the parent key.
                    currentXh[xmtz.LB] = xmtz.XH;
                    currentXh = currentXh.SetSubsequent("0");

                    currentXh.NoValueStringify = false;
                    xmtz.GC.Key = currentXh.ToString();
                    currentXh.NoValueStringify = true;

                    xmtz.MC = mc;
                    xmtz.Ms = arr1[1].Replace("\n", "");

                    xmtz.Owner = XmTzItems;

                    XmTzItems.Add(xmtz.GC.Key, xmtz);

                    DbCosFuDetail _detail = new DbCosFuDetail();
                    // Each accepted line passes this feature, the item's name and its description
                    // to ReBuildGcExtendByMc.
                    _detail.ReBuildGcExtendByMc(this, xmtz.MC, xmtz.Ms, "100");
                }
            }
        }
    }
}
