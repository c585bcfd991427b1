/*
 * Collections of fee template sheets and fee tables, with lookups by type, name or internal code.
 * FyTableList finds tables by FyType, and optionally Name, with SingleOrDefault, so a lookup
 * returns null when nothing matches and throws when more than one table matches. The FindOrCreate
 * variants append a new table when none matches, naming it after its type if no name is given.
 * Zhdjs, Zhdj and HSbZj can therefore add tables while only reading, and later lookups see those
 * tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 收费模板工作表集合
    /// </summary>
    [Serializable]
    public class FyMbList : ElementList<FyMbItem>
    {
        public FyMbList()
        {

        }

        public FyMbList(object owner)
        {

        }

        /// <summary>
        /// 获取指定类型的收费列表
        /// </summary>
        /// <param name="feeType"></param>
        /// <returns></returns>
        public FyMbItem GetXFyMbList(string feeType)
        {
            // Matches the sheet Name against feeType; two sheets with the same name make this
            // throw.
            return this.SingleOrDefault(p => p.Name == feeType);
        }
    }

    /// <summary>
    /// 费用模板集合
    /// </summary>
    [Serializable]
    public class FyTableList : ElementList<FyTable>
    {
        public FyTableList()
        {

        }

        public FyTableList(object owner)
        {
        }

        /// <summary>
        /// 重置费用，当isCustomFlModify为true时，只处理项目特征
        /// </summary>
        /// <param name="flTable"></param>
        /// <param name="isCustomFlModify"></param>
        public void ResetFl(FlTable flTable, bool isCustomFlModify = false)
        {
            // Passes the same table and flag to each FyTable in list order; an empty list does
            // nothing.
            this.ForEach(p => p.ResetFl(flTable, isCustomFlModify: isCustomFlModify));
        }

        /// <summary>
        /// 查找指定类型的费用表
        /// </summary>
        /// <param name="fyTableType"></param>
        /// <returns></returns>
        public FyTable FindTable(FyTableType fyTableType)
        {
            // Type alone: with two tables of one type, for example two FyZhdj tables with
            // different names, this throws rather than picking one.
            return this.SingleOrDefault(p => p.FyType == fyTableType);
        }

        /// <summary>
        /// 查找指定类型和名称的费用表
        /// </summary>
        /// <param name="fyTableType"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public FyTable FindTable(FyTableType fyTableType, string name)
        {
            return this.SingleOrDefault(p => p.FyType == fyTableType && p.Name == name);
        }

        /// <summary>
        /// 查找或创建指定类型和名称的费用表
        /// </summary>
        /// <param name="fyTableType"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public FyTable FindOrCreateTable(FyTableType fyTableType, string name)
        {
            FyTable result = FindTable(fyTableType, name);

            // A table is created only when no table has both the type and the name; it goes to the
            // end of the list through the base Add, so a second call with the same pair returns
            // that table.
            if (result == null)
            {
                result = new FyTable();

                result.FyType = fyTableType;

                result.Name = name;

                base.Add(result);
            }

            return result;
        }

        /// <summary>
        /// 查找或创建指定类型的费用表
        /// </summary>
        /// <param name="fyTableType"></param>
        /// <returns></returns>
        public FyTable FindOrCreateTable(FyTableType fyTableType)
        {
            // The enum member's name serves as the table name, for example FyHSbzj for the table
            // HSbZj asks for.
            return FindOrCreateTable(fyTableType, fyTableType.ToString());
        }

        public FyTable Dlqf()
        {
            return FindTable(FyTableType.FyDlqf);
        }

        public FyTable Zhdj()
        {
            // Prefers the combined-price table with a non-blank JhgcMc and throws if two have one;
            // otherwise falls back to the first such table in list order. Zhdjs never returns an
            // empty list, so the result is not null.
            FyTable result = Zhdjs().SingleOrDefault(p => !string.IsNullOrWhiteSpace(p.JhgcMc));

            if (result == null)
            {
                result = Zhdjs().FirstOrDefault();
            }

            return result;
        }

        public List<FyTable> Zhdjs()
        {
            List<FyTable> lst = this.Where(p => p.FyType == FyTableType.FyZhdj).ToList();
            // With no FyZhdj table present, one named after the type is appended, so the list is
            // never empty and the collection changes as a side effect of reading.
            if(lst.Count == 0)
            {
                lst.Add(FindOrCreateTable(FyTableType.FyZhdj));
            }
            return lst;
        }

        /// <param name="name"></param>
        /// <param name="isHelpeCreate"></param>
        /// <returns></returns>
        public FyTable Zhdj(string name, bool isHelpeCreate = true)
        {
            // With isHelpeCreate false, an unknown name gives null instead of a new table.
            if (isHelpeCreate)
            {
                return this.FindOrCreateTable(FyTableType.FyZhdj, name);
            }
            else
            {
                return this.FindTable(FyTableType.FyZhdj, name);
            }
        }

        /// <summary>
        /// 量价汇总
        /// </summary>
        /// <returns></returns>
        public FyTable ZjHz()
        {
            FyTable result = FindTable(FyTableType.FyZjhz);

            return result;
        }

        /// <summary>
        /// 核算不平
        /// </summary>
        /// <returns></returns>
        public FyTable HSbZj()
        {
            // Unlike most of the shortcuts here, this one creates its table when it is missing.
            return FindOrCreateTable(FyTableType.FyHSbzj);
        }

        /// <summary>
        /// 費用彙總
        /// </summary>
        /// <returns></returns>
        public FyTable FyCs()
        {
            return FindTable(FyTableType.FyCs);
        }

        /// <summary>
        /// 其他費
        /// </summary>
        /// <returns></returns>
        public FyTable Qtf()
        {
            // Looked up by name among the FyZhdj tables, as Zlj does; null when no table has that
            // name.
            return FindTable(FyTableType.FyZhdj, "其他費");
        }

        /// <summary>
        /// 其他費用表
        /// </summary>
        /// <returns></returns>
        public FyTable Qtfy()
        {
            return FindTable(FyTableType.FyQtFy);
        }

        /// <summary>
        /// 总利金
        /// </summary>
        /// <returns></returns>
        public FyTable Zlj()
        {
            return FindTable(FyTableType.FyZhdj, "总利金");
        }

        public FyTable Spxcqz()
        {
            return FindTable(FyTableType.FySpxcqz);
        }

        /// <summary>
        /// 招标代理服务费
        /// </summary>
        /// <returns></returns>
        public FyTable Zcbfwf()
        {
            return FindTable(FyTableType.FyZcbfwf);
        }

        /// <summary>
        /// 材料暂估价
        /// </summary>
        /// <returns></returns>
        public FyTable Clzgdj()
        {
            return FindTable(FyTableType.FyClzgdj);
        }

        /// <summary>
        /// 暂估设备价
        /// </summary>
        /// <returns></returns>
        public FyTable Zygczgj()
        {
            return FindTable(FyTableType.FyZyzgj);
        }

        public FyTable Yzgj()
        {
            return FindTable(FyTableType.FyYzGj);
        }

        public FyTable Gcjsqtf()
        {
            return FindTable(FyTableType.Gcjsqtf);
        }

        public FyTable Ybf()
        {
            return FindTable(FyTableType.YBF);
        }

        public FyTable Zxf()
        {
            return FindTable(FyTableType.ZXF2014);
        }

        private FyTableQfInfo _qfInfo;

        /// <summary>
        /// 取费信息 of the tables; made on first read.
        /// </summary>
        public FyTableQfInfo GetListQfInfo()
        {
            // Created on the first call and kept in the field, so every later call returns the
            // same instance.
            return _qfInfo ?? (_qfInfo = new FyTableQfInfo());
        }

        /// <summary>
        /// The table whose internal code (SY) is the one given; null when there is none.
        /// </summary>
        public FyTable FindMicrocosmByInternalCode(long code)
        {
            // FirstOrDefault: when several tables share the code, the first in list order is
            // returned; no match gives null.
            return this.FirstOrDefault(p => p.SY == code);
        }
    }
}
