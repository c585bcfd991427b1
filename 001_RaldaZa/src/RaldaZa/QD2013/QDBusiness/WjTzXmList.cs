/*
 * Filters a list of file items for display by a type code, and lists the distinct areas of the
 * visible items. GetWjTzXm returns all items, only those whose data file adds records, or visible
 * items whose names avoid a set of keywords. Both query methods return an empty list when the item
 * list is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.QDBusiness
{
    public partial class WjtzXmList
    {
        public WjtzXmList()
        {
            // Only WjtzXms starts as an empty list; WjtzGroups stays null until assigned, and the
            // setter may still make WjtzXms null, which both query methods check for.
            this.WjtzXms = new List<WjtzXm>();
        }
        private List<WjtzXm> _wjtzxms;
        public List<WjtzXm> WjtzXms
        {
            get { return _wjtzxms; }
            set { _wjtzxms = value; }
        }
        private List<WjtzGroup> _WjtzGroups;
        public List<WjtzGroup> WjtzGroups
        {
            get { return _WjtzGroups; }
            set { _WjtzGroups = value; }
        }
        /// <summary>
        /// 获取新增文件
        /// </summary>
        /// <returns></returns>
        public List<WjtzXm> GetWjTzXm(string Type)
        {
            var result = new List<WjtzXm>();
            if (_wjtzxms != null)
            {
                // Type is matched by exact, case-sensitive equality; "H" copies every item, hidden
                // ones included, into a new list, so callers can change the result without
                // touching _wjtzxms.
                if (Type == "H")
                {
                    _wjtzxms.ForEach(x =>
                    {
                            result.Add(x);
                    });
                    return result;
                }
                //在这里增加“13计价规范-出: 措施费出强制项内容”文件
                if (Type == "C")
                {
                    var list = new List<WjtzXm>();
                    // Hidden items and items whose DataFile is absent on disk are skipped before
                    // reading; an item is kept when any record read from its data file has SX
                    // equal to DataSourceType.Add.
                    foreach (var x in _wjtzxms)
                    {
                        if (x.Visible)
                        {
                            if (x.ExistDataFile)
                            {
                                Logger.Debug($"开始检索“08数据文件”;文件名为：{x.DataFile}");
                                var data = File2(x.DataFile);
                                if (data.ReadAllInfos().Where(it => it.SX == DataSourceType.Add).Any())
                                {
                                        Logger.Debug("添加该文件");
                                        list.Add(x);
                                }
                            }

                        }
                    }
                    return list;
                }
                // Any other Type, null included, gets this default filter.
                foreach (var xm in _wjtzxms)
                {
                    bool flag = false;
                    string[] strArray = { xm.Name };
                    // The array holds only the name, so break just ends this one-pass loop; flag
                    // marks hidden or keyword-matching items to leave out.
                    foreach (string s in strArray)
                    {
                        if (xm.Visible)
                        {
                            // "注" excludes a name only when "人工费注" is absent: "附注说明" is dropped,
                            // while "人工费注释" is kept unless another keyword matches.
                            if (s.Contains("取费") || s.Contains("规费") || s.Contains("回收") || (s.Contains("注") && !s.Contains("人工费注")) || s.Contains("工编") || s.Contains("广州市建筑工程造价站") || s.Contains("普工") || s.Contains("二次搬运费"))
                            {
                                flag = true;
                                break;
                            }
                        }
                        else
                        {
                            flag = true;
                            break;
                        }
                    }
                    if (!flag)
                    {
                        result.Add(xm);
                    }
                }
            }
            return result;
        }


        public List<String> GetWjTzTypes()
        {
            var result = new List<String>();
            if (_wjtzxms != null)
            {
                _wjtzxms.ForEach(x => {
                    // Result keeps first-seen order of each distinct Area among visible items; a
                    // null Area can be added once.
                    if (!result.Contains(x.Area) && x.Visible) result.Add(x.Area);
                });
            }
            return result;
        }
    }
}
