/*
 * Provides a business layer for custom materials (Model.CustomCLB) over an ICLB obtained from
 * CustomCLBFactory.Instance(path, pwd). Most methods forward directly. The rest build WHERE
 * fragments (doubling single quotes in string values), convert result tables into model lists
 * through dal.DataRowToModel, or derive material codes from existing rows. Filter text is passed
 * to the data layer without further change, so any unescaped input in GetModelList,
 * GetListByCondition or GetAbnormalList reaches the SQL as given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using RaldaZa.QD2013.Data.Core.Material.Model;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using RaldaZa.QD2013.Data.Core.Material.Interface;

namespace RaldaZa.QD2013.Data.Core.Material
{
    /// <summary>
    /// 辅材子表
    /// </summary>
    public partial class CustomCLBBll
    {
        /// <summary>
        /// This is set once in the constructor, and every call is routed to it.
        /// </summary>
        private readonly ICLB dal;
        public CustomCLBBll(string path, string pwd)
        {
            dal = CustomCLBFactory.Instance(path, pwd);
        }

        /// <summary>
        /// 根据材料编号获取下一级材料编号
        /// </summary>
        /// <param name="clbh"></param>
        /// <returns></returns>
        public string GetMaxCLBH(string clbh)
        {
            // This works only on the rows whose clbh equals the input. If there are none, it
            // returns "".
            DataTable dt = GetListByCLBH(clbh);
            if (dt.Rows.Count == 0)
            {
                return "";
            }
            else
            {
                //编号为：04172(中级)
                string _clbh = dt.Rows[0]["clbh"].ToString();
                //弹出没有用的下级编号
                dt.Rows.RemoveAt(0);
                //第三个参数是循环匹配的规则
                foreach (var rule in "0️⃣1️⃣2️⃣3️⃣4️⃣5️⃣6️⃣7️⃣8️⃣9️⃣abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ.-".Select(c => c.ToString()))
                {
                    //获取当前循环规则匹配的编号
                    var q = dt.AsEnumerable().Where(p => Regex.IsMatch(p["clbh"].ToString(), ".*[" + rule + "]+$")).ToList();
                    //如果有匹配的
                    if (q.Count > 0)
                    {
                        return _clbh + rule;
                    }
                }
                return "";
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Insert(BaseModel model)
        {
            // The int is produced by the data layer and returned unchanged.
            return dal.Insert(model);
        }

        /// <summary>
        /// 增加一条数据(指定ID)
        /// </summary>
        public string InsertAndSelectLastId(BaseModel model)
        {
            return dal.InsertAndSelectLastId(model);
        }

        /// <summary>
        /// 增加一条数据(指定ID)
        /// </summary>
        public string InsertAtAndSelectLastId(BaseModel model)
        {
            return dal.InsertAtAndSelectLastId(model);
        }

        /// <summary>
        /// 一次性插入多条数据
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public int Insert(List<BaseModel> list)
        {
            return dal.Insert(list);
        }

        /// <summary>
        /// 一次性插入多条数据(批量生成自定义材料)
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public int InsertAt(List<BaseModel> list)
        {
            return dal.InsertAt(list);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(BaseModel model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(string fieldName, string fieldValue, string id)
        {
            return dal.Update(fieldName, fieldValue, id);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int ID)
        {
            return dal.Delete(ID);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool Delete(string IDlist)
        {
            return dal.DeleteList(IDlist);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public BaseModel GetModel(int ID)
        {
            return dal.GetModel(ID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public List<Model.CustomCLB> GetModelList(string strWhere, string dataMbFilePath)
        {
            // strWhere reaches dal.GetList without escaping.
            return DataTableToList(dal.GetList(strWhere));
        }

        /// <summary>
        /// A null table gives an empty list. Each row is mapped by the data layer and cast to
        /// CustomCLB, which throws InvalidCastException if another model type comes back.
        /// </summary>
        public List<Model.CustomCLB> DataTableToList(DataTable dt)
        {
            List<Model.CustomCLB> list = new List<Model.CustomCLB>();
            if (dt == null)
            {
                return list;
            }

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Model.CustomCLB clb = (Model.CustomCLB)dal.DataRowToModel(dt.Rows[i]);
                list.Add(clb);
            }
            return list;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetAllList()
        {
            return dal.GetAllList();
        }

        /// <summary>
        /// 获得数据列表,根据材料编号
        /// </summary>
        public DataTable GetListByCLBH(string clbh)
        {
            // Null becomes '' and each single quote is doubled. For example, a'b produces
            // clbh='a''b'.
            return dal.GetList("clbh='" + (clbh ?? "").Replace("'", "''") + "'");
        }

        /// <summary>
        /// 根据大类来判断材料是否为人工费
        /// </summary>
        /// <param name="cldlb"></param>
        /// <returns></returns>
        public DataTable GetListByClDlb(int cldlb)
        {
            // cldlb is an int, so only digits and a possible sign enter the filter.
            return dal.GetList("cldlb=" + cldlb);
        }

        /// <summary>
        ///使用子材料等替换材料
        ///涉及到树的GetListByCondition
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public DataTable GetListByCondition(string param)
        {
            // Unlike GetList callers, this method supplies the WHERE keyword itself. The trimmed
            // text after it is not escaped, and a null param throws at Trim.
            param = param.Trim();
            return dal.GetListByCondition("where " + param);
        }

        /// <summary>
        /// 根据编码名或编码查询材料
        /// </summary>
        /// <param name="param"></param>
        /// <param name="clbh"></param>
        /// <returns></returns>
        public DataTable GetListByMGDOrCLBH(string param, string clbh)
        {
            param = param.Trim();
            // The same trimmed value is matched against both MGD and clbh. For example, " X1 "
            // becomes where (MGD='X1' or clbh='X1').
            param = " where (MGD='" + param.Replace("'", "''") + "' or clbh='" + param.Replace("'", "''") + "')";
            if (!string.IsNullOrEmpty(clbh))
            {
                // A non-empty clbh adds an extra AND condition, so both must hold: the row's clbh
                // must equal this value, and it must also match param on MGD or clbh.
                param += (" and clbh='" + clbh.Replace("'", "''") + "'");
            }
            return dal.GetListByMGDOrCLBH(param);
        }

        /// <summary>
        /// 根据编码名获取材料信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public DataTable GetListByMGD(string param)
        {
            param = param.Trim();
            // The trimmed value is quote-doubled and matched exactly against MGD. A null param
            // throws at Trim.
            param = "MGD='" + param.Replace("'", "''") + "'";
            return dal.GetList(param);
        }

        /// <summary>
        /// 编辑材料用到的方法
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetAbnormalList(string strWhere)
        {
            return dal.GetAbnormalList(strWhere);
        }

        public decimal GetCLDJ(int parentId)
        {
            ICLZC clzc = (ICLZC)dal;
            BaseModel model = clzc.GetModel(parentId, parentId);
            return ((Model.CustomCLB)model).DJ;
        }

        /// <summary>
        /// 是否重复 混凝土-增材料
        /// </summary>
        /// <param name="clb"></param>
        /// <returns></returns>
        public bool IsSameMaterial(Model.CustomCLB clb)
        {
            // A match requires the same CLBH, MGD and CLDLB. Null strings are compared as '', and
            // any matching row makes the result true.
            string sql = "CLBH='" + (clb.CLBH ?? "").Replace("'", "''") + "' and MGD='" + (clb.MGD ?? "").Replace("'", "''") + "' and CLDLB=" + clb.CLDLB;
            DataTable dt = dal.GetList(sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 一次性插入多条数据(批量生成自定义材料):用于材料增加;不替换材料
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public int InsertAt(List<BaseModel> list, List<BaseModel> zcList)
        {
            ICLB iCLB = dal;
            // Both lists are passed together to ICLB.InsertAt, which controls how they are
            // written.
            return iCLB.InsertAt(list, zcList);
        }

        /// <summary>
        /// 一次性插入多条数据
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public int Insert(List<BaseModel> list, List<BaseModel> zcList)
        {
            ICLB iCLB = dal;
            return iCLB.Insert(list, zcList);
        }

        /// <summary>
        /// 根据材料类别获取下一级材料编号
        /// </summary>
        /// <param name="cllb"></param>
        /// <returns></returns>
        public string GetNewCLBHByLb(string cllb)
        {
            // ORDER BY and LIMIT are placed inside the condition, so the query returns the row
            // with the highest ID in that category. For example, cllb 03 gives where cllb='03'
            // ORDER BY ID DESC LIMIT 0,1.
            DataTable dt = GetListByCondition("cllb='" + (cllb ?? "").Replace("'", "''") + "' ORDER BY ID DESC LIMIT 0,1");
            if (dt.Rows.Count == 0)
            {
                return "";
            }
            else
            {
                //编号为：04172(中级)
                string _clbh = dt.Rows[0]["clbh"].ToString();
                // The code found is returned as it is, without being incremented.
                return _clbh;
            }
        }
    }
}
