/*
 * Gives access to listing records through one Listing data-access object, built in the
 * constructor, and forwards each call unchanged. It also holds a self-contained pair of static
 * helpers for range codes. ExtractRange splits a comma-separated code list and uses ParseCode to
 * break each range start into a text prefix and a trailing number. It expands each range whose end
 * has the same digit count into its individual zero-padded codes. It then removes both those codes
 * and the range tokens from the original text. The two static methods touch no database and share
 * no state with the forwarding methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using RaldaZa.QD2013.Data.Core.Listing.Model;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    /// <summary>
    /// 清单内部编码 业务逻辑
    /// </summary>
    public class ListingBll
    {
        /// <summary>
        /// Assigned once in the constructor; every forwarding method below goes through it.
        /// </summary>
        private readonly RaldaZa.QD2013.Data.Core.Listing.Interface.IListing dal;

        #region 构造函数
        /// <summary>
        /// 构造函数 
        /// </summary>
        /// <param name="path">数据库地址</param>
        /// <param name="pwd">数据库密码</param>
        public ListingBll(string path,string pwd)
        {
            dal = new Listing(path, pwd);
        }
        #endregion

        #region 初始化获取数据库大小

        /// <summary>
        /// 得到最大ID
        /// </summary>
        /// <returns></returns>
        public int GetMaxId()
        {
            return dal.GetMaxId();
        }

        /// <summary>
        /// 得到最大排序号
        /// </summary>
        /// <returns></returns>
        public int GetMaxIdx()
        {
            return dal.GetMaxIdx();
        }
        #endregion

        #region 增加一条数据 int Insert(Model.Listing model)
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Insert(Model.Listing model)
        {
            return dal.Insert(model);
        }

        /// <summary>
        /// 批量插入 
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool Insert(List<Model.Listing> models)
        {
            // The list overload reports only success or failure, unlike the single-model Insert,
            // which returns an integer.
            return dal.Insert(models);
        }

        /// <summary>
        /// 批量插入 定点插入
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool InsertAt(List<Model.Listing> models)
        {
            // Same input as the batch Insert, but routed to the data layer's positional insert.
            return dal.InsertAt(models);
        }
        #endregion

        #region 更改一条数据
        /// <summary>
        /// 更改一行数据
        /// </summary>
        public bool Update(Model.Listing model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 修改 表信息(string类型)
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="fieldValue"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Update(string fieldName, string fieldValue, string id)
        {
            // fieldName, fieldValue and id all go to the data layer as strings; which column is
            // written depends entirely on fieldName.
            return dal.Update(fieldName, fieldValue, id);
        }

        /// <summary>
        /// 修改 表信息(string类型)
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="fieldValue"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool UpdateByWhere(string fieldName, string fieldValue, string where)
        {
            // Same as the overload above, except that rows are chosen by a where text instead of
            // an id.
            return dal.UpdateByWhere(fieldName, fieldValue, where);
        }
        #endregion

        #region 删除数据

        /// <summary>
        /// 根据主键删除
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool Delete(int ID)
        {
            return dal.Delete(ID);
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="IDlist"></param>
        /// <returns></returns>
        public bool DeleteList(string IDlist)
        {
            return dal.DeleteList(IDlist);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public bool Delete(string where)
        {
            // This overload takes a where text, not an ID; any string argument selects it over
            // Delete(int).
            return dal.Delete(where);
        }
        #endregion

        #region 根据编码主键获取某一行信息 Model.Listing GetModel(int ID)
        /// <summary>
        /// 获取 Model.Listing 实体类
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public Model.Listing GetModel(int ID)
        {
            return dal.GetModel(ID);
        }

        /// <summary>
        /// 获取 Model.Listing 实体类
        /// </summary>
        /// <param name="bh"></param>
        /// <returns></returns>
        public Model.Listing GetModel(string bh)
        {
            // Looks a record up by its bh text instead of by the integer key.
            return dal.GetModel(bh);
        }
        #endregion

        #region 获取list信息 DataSet GetList(string strWhere)
        /// <summary>
        /// 获取 DataSet
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 获取所有 DataSet
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GetAllList(string strWhere)
        {
            return dal.GetAllList(strWhere);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public List<Model.Listing> GetModelList(string strWhere)
        {
            return dal.GetModelList(strWhere);
        }

        /// <summary>
        /// DataTable TO List
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public List<Model.Listing> DataTableToList(DataTable dt)
        {
            return dal.DataTableToList(dt);
        }

        /// <summary>
        /// DataRow TO Model
        /// </summary>
        /// <param name="dv"></param>
        /// <returns></returns>
        public Model.Listing DataRowToModel(DataRow dv)
        {
            return dal.DataRowToModel(dv);
        }
        #endregion

        #region 获取全部数据 DataSet GetAllList() 排序
        /// <summary>
        /// 获取全部数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllList()
        {
            return dal.GetAllList();
        }

        /// <summary>
        /// 按条件查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public DataTable GetListByCondition(string param)
        {
            // param is forwarded untouched; its form is set by the data layer.
            return dal.GetListByCondition(param);
        }

        /// <summary>
        /// 根据相关性的表 同时获取相关联的数据 
        /// 专业类别 目录表的名称 Mc
        /// 单位 单位表的名称 Dw
        /// </summary>
        /// <returns></returns>
        public DataTable GetListByLeftJoinCondition()
        {
            return dal.GetListByLeftJoinCondition();
        }

        /// <summary>
        /// 按条件查询
        /// </summary>
        /// <param name="bh"></param>
        /// <returns></returns>
        public DataTable GetListByBH(string bh)
        {
            return dal.GetListByBH(bh);
        }

        /// <summary>
        /// 按条件查询
        /// </summary>
        /// <param name="bh"></param>
        /// <returns></returns>
        public DataTable GetAllListByBHList(string bhList)
        {
            return dal.GetAllListByBHList(bhList);
        }

        /// <summary>
        /// 根据所属专业查询
        /// </summary>
        /// <param name="ClassId">所属专业</param>
        /// <returns></returns>
        public DataTable GetListByCatalogId(string ClassId)
        {
            return dal.GetListByCatalogId(ClassId);
        }

        /// <summary>
        /// 根据所属专业查询
        /// </summary>
        /// <param name="ClassId">所属专业 id清单</param>
        /// <returns></returns>
        public DataTable GetListByCatalogIdList(string ClassId)
        {
            return dal.GetListByCatalogIdList(ClassId);
        }

        /// <summary>
        /// 根据编码和地区查询
        /// </summary>
        /// <param name="code"></param>
        /// <param name="dq"></param>
        /// <returns></returns>
        public DataTable GetListByCodeAndDq(string code, string dq)
        {
            return dal.GetListByCodeAndDq(code, dq);
        }

        /// <summary>
        /// 根据清单编号范围查询数据
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public DataTable GetListByQDBHRange(string str)
        {
            // The range text is forwarded as is; ExtractRange below is a separate static helper
            // and is not called here.
            return dal.GetListByQDBHRange(str);
        }

        /// <summary>
        /// 删除 根据模糊条件批量删除
        /// </summary>
        /// <param name="bh">模糊条件</param>
        /// <returns></returns>
        public bool DeleteLikeBh(string bh)
        {
            // Forwards the pattern text; how it is matched is decided by the data layer.
            return dal.DeleteLikeBh(bh);
        }

        /// <summary>
        /// 根据名称和单位查询
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataTable GetListByMCAndDW(string name)
        {
            return dal.GetListByMCAndDW(name);
        }

        /// <summary>
        /// 根据专业名称 单位 查询编码
        /// </summary>
        /// <param name="mc"></param>
        /// <returns></returns>
        public DataTable GetListByMcOrDwOrBH(string mc)
        {
            return dal.GetListByMcOrDwOrBH(mc);
        }
        #endregion

        /// <summary>
        /// 提取拥有范围特征的编码
        /// </summary>
        /// <param name="rangeStr"></param>
        /// <returns></returns>
        public static string ExtractRange(string rangeStr)
        {
            // 复制一份类型的数组 先对他拆分
            var values = rangeStr.Split(',');
            // 保存特殊格式的集合
            var strMaxList = new List<string>();
            // 范围集合
            var rangeList = new List<string>();
            // Splitting uses only the ASCII comma, before full-width commas are normalised further
            // down, so a full-width comma does not separate tokens here; a null rangeStr already
            // throws at the Split above.
            foreach (var str in values)
            {
                // 格式如： AA0001-9
                if (str.Contains('-'))
                {
                    // With more than one hyphen in a token, only the first two parts are used:
                    // ary[0] is the range start and ary[1] the end.
                    var ary = str.Split('-');
                    // 根据中划线 A一个元素 后面一个 
                    // 验证首选编码是否符合规范
                    string prefix;
                    int number;
                    int numDigits;
                    // Example: for 'AA0001-0003', ParseCode gives prefix 'AA', number 1 and
                    // numDigits 4, and the end '0003' also has 4 characters, so the range is
                    // expanded. For 'AA0001-3' the lengths 4 and 1 differ, so that token is
                    // skipped and stays in the output as written.
                    if (ParseCode(ary[0],out prefix,out number,out numDigits))
                    {
                        //AA0001-9
                        if (numDigits==ary[1].Length)
                        {
                            // 范围特征符合
                            strMaxList.Add(str);
                            var min = Convert.ToInt64(number);
                            // An end of the right length that is not all digits makes
                            // Convert.ToInt64 throw out of ExtractRange; an end smaller than the
                            // start yields no codes, but the range token is still removed later.
                            var max = Convert.ToInt64(ary[1]);
                            for (var j = min; j <= max;j++)
                            {
                                // 拼接补0
                                var tmp = j.ToString();
                                // Zero padding restores the width of the original tail: with
                                // numDigits 4, j = 7 becomes '0007', and then 'AA0007' once the
                                // prefix is added.
                                if (j.ToString().Length<numDigits)
                                {
                                    var gap = numDigits - j.ToString().Length;
                                    // 拼接空白 0
                                    for (var z = 0; z < gap; z++)
                                    {
                                        tmp = string.Format("0{0}", tmp);
                                    }
                                }
                                // 拼接前缀
                                tmp= string.Format("{0}{1}", prefix, tmp);
                                // 加入编码集合
                                rangeList.Add(tmp);
                            }
                        }
                    }
                }
            }
            // 清双空格
            var result = string.Format(",{0},", rangeStr.Replace("， ", ","));
            // Tokens are wrapped in commas so only whole tokens match. Example:
            // ',AA0001-0003,AA0002,BB0001,' loses ',AA0002,' here and the range token in the next
            // loop, leaving 'BB0001'.
            foreach (var str in rangeList)
            {
                // Replace does not re-scan text it has just written, so two adjacent copies of one
                // code lose only the first per pass: ',AA0002,AA0002,' becomes ',AA0002,'.
                result = result.Replace(string.Format(",{0},", str), ",");
            }
            // 循环替换含有范围特征的
            foreach (var str in strMaxList)
            {
                // Range tokens are removed after the expanded codes, so every listed code covered
                // by an expanded range disappears along with the range itself.
                result =result.Replace(string.Format(",{0},", str), ",");
            }
            // 去除两边的逗号
            result = result.Substring(1);
            // The trailing comma is cut only if text remains after the leading one is dropped;
            // when every token was removed, the result is an empty string.
            result = result.Length > 0 ? result.Substring(0, result.Length-1) : result;
            return result;
        }

        /// <summary>
        /// 给且出prefix number numDigits
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        private static bool ParseCode(string code, out string prefix, out int number, out int numDigits)
        {
            // The outputs start as an empty prefix, zero digits and -1, so a code with no usable
            // numeric tail makes the method return false.
            prefix = string.Empty;

            // 多少个0
            numDigits = 0;

            number = -1;

            int numIndex = -1;

            // 取得编码中 num (1 - 7)
            // 5 + 2  == 7
            // AA + 0001 == Code
            for (int i = 1; i <= 7; i++)
            {
                bool error = false;
                int result = -1;
                // Tries tails of length 1 to 7 and keeps the longest one that Convert.ToInt32
                // accepts. A tail longer than the code gives a negative index, and the Substring
                // exception is caught like a parse failure. For 'AA0001', lengths 1 to 4 parse and
                // 5 and 6 fail, so numDigits is 4 and numIndex is 2. A code with more than seven
                // trailing digits keeps only the last seven as its number, and the rest goes into
                // the prefix.
                int index = code.Length - i;

                try
                {
                    result = Convert.ToInt32(code.Substring(index));
                }
                catch (Exception ex)
                {
                    error = true;
                }

                if (!error)
                {
                    numDigits = i;
                    number = result;
                    numIndex = index;
                }
            }

            // numIndex must be above zero so that at least one character is left for the prefix;
            // an all-digit code such as '12345' therefore gets no prefix.
            if (number > 0 && numIndex > 0)
            {
                prefix = code.Substring(0, numIndex);
            }

            // A tail whose value is zero, such as 'AA0000', is rejected even though it parses, so
            // such a range start is never expanded.
            return prefix.Length > 0 && number > 0;
        }
    }
}
