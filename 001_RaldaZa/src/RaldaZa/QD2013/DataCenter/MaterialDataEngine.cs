using System;
using System.Data;
using RaldaZa.QD2013.Data.Core.Standard.Model;
using RaldaZa.QD2013.Data.Core.Standard.Model.MaterialModel;

namespace RaldaZa.QD2013.DataCenter
{
    /// <summary>
    /// Thin facade over the material data objects. Each method builds a fresh data object for the
    /// call and keeps no state between calls.
    /// </summary>
    public class MaterialDataEngine
    {
        /// <summary>
        /// 获取数据接口
        /// </summary>
        /// <param name="header">请求头信息</param>
        /// <param name="errorCode">错误码</param>
        public string GetData(string header, out int errorCode)
        {
            // Returns code 200 with the JSON on success, or code 1 with an empty string when the
            // header is rejected. Example:
            // "ExpQueryPath=C:\m.db;ExpQueryCondition=ZcList;ExpQueryKey=001" runs the zc object's
            // keyed query with key "001".
            errorCode = 200;
            string result = string.Empty;
            if (!header.StartsWith("ExpQueryPath"))
            {
                errorCode = 1;
                return result;
            }

            string[] splits = header.Split(';');
            string reqPath = string.Empty;
            string reqKey = string.Empty;
            string reqCondition = string.Empty;

            if (splits.Length == 0)
            {
                errorCode = 1;
                return result;
            }

            foreach (string split in splits)
            {
                if (split.StartsWith("ExpQueryPath"))
                {
                    // Each segment must contain '='. Without one, the [1] index throws. A value
                    // that itself contains '=' is cut off at its second '='.
                    reqPath = split.Split('=')[1];
                }
                else if (split.StartsWith("ExpQueryKey"))
                {
                    reqKey = split.Split('=')[1];
                }
                else if (split.StartsWith("ExpQueryCondition"))
                {
                    reqCondition = split.Split('=')[1];
                    // The condition is lower-cased first, so matching ignores case. The zc test
                    // runs after the catalog test, so a value containing both words ends up as
                    // "zc". Any other non-empty value falls through to the plain material table.
                    reqCondition = reqCondition.ToLower();
                    if (reqCondition.Contains("catalog"))
                        reqCondition = "catalog";
                    if (reqCondition.Contains("zc"))
                        reqCondition = "zc";
                }
            }

            // The path must begin with an uppercase "C:". An empty path or an empty condition is
            // rejected with code 1. An empty key is allowed.
            if (string.IsNullOrEmpty(reqPath) ||
                string.IsNullOrEmpty(reqCondition) ||
                !reqPath.StartsWith("C:"))
            {
                errorCode = 1;
                return result;
            }
            
            // With no key the whole table is selected. With a key, the two-argument overload of
            // the same object is used.
            if (string.IsNullOrEmpty(reqKey))
            {
                if (reqCondition == "zc")
                {
                    JsMaterialZcDataObject result1 = new JsMaterialZcDataObject();
                    result = result1.SelectMethodJson(reqPath);
                }
                else if (reqCondition == "catalog")
                {
                    JsMaterialCatalogDataObject result1 = new JsMaterialCatalogDataObject();
                    result = result1.SelectMethodJson(reqPath);
                }
                else
                {
                    JsMaterialDataObject result1 = new JsMaterialDataObject();
                    result = result1.SelectMethodJson(reqPath);
                }
            }
            else
            {
                if (reqCondition == "zc")
                {
                    JsMaterialZcDataObject jsMaterialZcDataObject = new JsMaterialZcDataObject();
                    result = jsMaterialZcDataObject.SelectMethodJson(reqPath, reqKey);
                }
                else if (reqCondition == "catalog")
                {
                    JsMaterialCatalogDataObject jsMaterialCatalogDataObject = new JsMaterialCatalogDataObject();
                    result = jsMaterialCatalogDataObject.SelectMethodJson(reqPath, reqKey);
                }
                else
                {
                    JsMaterialDataObject jsMaterialDataObject = new JsMaterialDataObject();
                    result = jsMaterialDataObject.SelectMethodJson(reqPath, reqKey);
                }
            }

            return result;
        }


        public DataTable GetMaterialData(string path, string clbh)
        {
            JsMaterialDataObject jsMaterialDataObject = new JsMaterialDataObject();
            return jsMaterialDataObject.SelectMethod(path, clbh);
        }

        public DataTable GetMaterialData(string path)
        {
            JsMaterialDataObject jsMaterialDataObject = new JsMaterialDataObject();
            return jsMaterialDataObject.SelectMethod(path);
        }

        public DataTable GetMaterialZcData(string path)
        {
            JsMaterialZcDataObject jsMaterialDataObject = new JsMaterialZcDataObject();
            return jsMaterialDataObject.SelectMethod(path);
        }

        public DataTable GetMaterialZcDataNew(string path)
        {
            JsMaterialZcDataObject jsMaterialDataObject = new JsMaterialZcDataObject();
            return jsMaterialDataObject.SelectMethodNew(path);
        }

        /// <summary>
        /// Runs the same query as GetMaterialData(path, clbh).
        /// </summary>
        public DataTable GetMaterialDataByCondition(string path, string clbh)
        {
            JsMaterialDataObject jsMaterialDataObject = new JsMaterialDataObject();
            return jsMaterialDataObject.SelectMethod(path, clbh);
        }

        public DataTable GetMaterialConvertDataByCondition(string path, string clbh)
        {
            JsMaterialDataObject jsMaterialDataObject = new JsMaterialDataObject();
            return jsMaterialDataObject.SelectConvertMethod(path, clbh);
        }

        /// <summary>
        /// Material parts can be looked up by code string or by numeric id; the two overloads go to
        /// different SelectPartMethod overloads.
        /// </summary>
        public DataTable GetMaterialPartData(string path, string clbh)
        {
            JsMaterialDataObject jsMaterialDataObject = new JsMaterialDataObject();
            return jsMaterialDataObject.SelectPartMethod(path, clbh);
        }

        public DataTable GetMaterialPartData(string path, int clid)
        {
            JsMaterialDataObject jsMaterialDataObject = new JsMaterialDataObject();
            return jsMaterialDataObject.SelectPartMethod(path, clid);
        }

        public DataTable GetCatalogData(string path)
        {
            JsMaterialCatalogDataObject jsMaterialDataObject = new JsMaterialCatalogDataObject();
            return jsMaterialDataObject.SelectMethod(path);
        }


        /// <summary>
        /// 自定义材料库中上级为 parentId 的材料配比
        /// </summary>
        public DataTable GetCustomMaterialPartData(string path, string parentId)
        {
            JsMaterialDataObject jsMaterialDataObject = new JsMaterialDataObject();
            return jsMaterialDataObject.SelectPartMethod(path, Convert.ToInt32(parentId));
        }

        private RaldaZa.QD2013.Data.Common.Utils.SqLiteDbHelper _dbHelper;

        /// <summary>
        /// 此后不带库路径的查询用 helper 的库
        /// </summary>
        public void SetDbHelper(RaldaZa.QD2013.Data.Common.Utils.SqLiteDbHelper helper)
        {
            _dbHelper = helper;
        }

        /// <summary>
        /// 材料表（Material）中合 condition 的行，取 select 列
        /// </summary>
        public DataTable GetDataTableByConditionAndSelectWithProcess(string select, string condition)
        {
            return _dbHelper.ExecuteDataTable("select " + select + " from Material where " + condition);
        }
    }
}
