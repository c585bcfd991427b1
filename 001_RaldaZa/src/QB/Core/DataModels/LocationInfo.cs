/*
 * Records where an item sits, as a position prefix, a relative path and a page category, plus
 * named query parameters. From these it builds locate URLs shaped as position + "/page/path" with
 * an optional query string. The fee overloads choose extra query pairs by switching on Path or
 * Page, then append every stored parameter. Any unlisted value falls back to the bare URL with no
 * query. CopyFrom transfers the position and the parameters between instances.
 */
using System;
using System.Collections.Generic;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 定义所有的定位信息（包含在定位信息视图的项目）
    /// </summary>
    [Serializable]
    public class LocationInfo
    {
        /// <summary>
        /// 查询参数
        /// </summary>
        private readonly Dictionary<string, string> dicParam = new Dictionary<string, string>();

        /// <summary>
        /// 所在位置（类别Code_ID,这个ID用于记录XMID_DanweigcID）
        /// </summary>
        private string _position;

        /// <summary>
        /// 相对路径
        /// </summary>
        private string _path;

        /// <summary>
        /// 所在文书类别（V2,V3,二级目录，三级目录）
        /// </summary>
        private string _page;
        
        /// <summary>
        /// 所在位置（类别Code_ID,这个ID用于记录XMID_DanweigcID）
        /// </summary>
        public string Position
        {
            get { return _position; }
            set { _position = value; }
        }

        /// <summary>
        /// 相对路径
        /// </summary>
        /// <value>
        /// The path.
        /// </value>
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }
        
        /// <summary>
        /// 所在文书类别（V2,V3,二级目录，三级目录）
        /// </summary>
        public string Page
        {
            get { return _page; }
            set { _page = value; }
        }

        /// <summary>
        /// 查询参数数组
        /// </summary>
        /// <param name="paramName">参数名</param>
        /// <param name="paramValue">参数值</param>
        public void AddQueryParameter(string paramName, string paramValue)
        {
            // Dictionary.Add throws if paramName is null or was already added, so each name can be
            // stored only once.
            dicParam.Add(paramName, paramValue);
        }

    

        /// <summary>
        /// Copies only the position and the parameters; this instance keeps its own Path and Page.
        /// A null source leaves everything unchanged.
        /// </summary>
        public void CopyFrom(LocationInfo other)
        {
            if (null == other) return;

            // 复制定位到属性.
            _position = other.Position;

            // 复制参数.
            dicParam.Clear();
            // Reads a fresh dictionary from the source rather than enumerating the source's own
            // dictionary.
            var arrParam = other.CopyDicParam();
            foreach (var param in arrParam)
            {
                dicParam.Add(param.Key,param.Value);
            }
        }

        /// <summary>
        /// 复制参数
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> CopyDicParam()
        {
            Dictionary<string, string> newParams = new Dictionary<string, string>();
            foreach (var param in dicParam)
            {
                if (!newParams.ContainsKey(param.Key))
                {
                    newParams.Add(param.Key, param.Value);
                }
            }

            return newParams;
        }


        /// <summary>
        /// 定位视图中得到需要的url
        /// </summary>
        /// <returns></returns>
        public string GetLocateUrl()
        {
            // A null page or path becomes an empty segment. For example, Page "MBQT" and Path
            // "a.aspx" give "/MBQT/a.aspx".
            return $"/{_page}/{_path}";
        }

        /// <summary>
        /// 根据页面配置中的页码得到用于定位静态表的定位路径
        /// </summary>
        /// <returns></returns>
        public string GetJNLocateUrl()
        {
            // Returns the same string as GetLocateUrl(), because Page and Path read the same
            // fields.
            return $"/{Page}/{Path}";
        }

        /// <summary>
        /// 返回一个定位路径
        /// </summary>
        /// <param name="fee">金额（万元）</param>
        public string GetLocateUrl(string fee)
        {
            var lst = new List<string>();

            //这里定位点所赋值的费用都为成新单位gcID必为“1”故可以写死
            switch (Path)
            {
                // Only the listed paths take a fee. Any other Path returns the bare URL and drops
                // the stored parameters.
                case "MBV2ADV2.aspx":
                    lst.Add("FeeZG=" + fee);
                    break;
                case "MBTzmbV2/FYHZ_ZY/ZYGJSFYHZ.aspx":
                    lst.Add("FeeZXGS=" + fee);
                    break;
                case "MBQT/D2BSMBFYZY.aspx":
                case "MBQT/D2DSMBFYZY.aspx":
                case "MBJSFYZY/JN_v2.aspx":
                case "MBTzmbV2/FYHZ_ZY/QTFYQDQRB2.aspx":
                case "MBTzmbV2/FYHZ_ZY/FBGCQDQRB2.aspx":
                case "MBTzmbV2/FYHZ_ZY/DCHKFYQDQRB.aspx":
                    // With fee "12.5", this gives "GCDWID=1&FeeZG=12.5".
                    lst.Add("GCDWID=1");
                    lst.Add("FeeZG=" + fee);
                    break;
                case "MBDetailsV1_Simple/MBQT/D2BSMBFY.aspx":
                case "MBDetailsV1_Simple/MBQT/D2DSMBFY.aspx":
                    lst.Add("GCDWID=1");
                    lst.Add("FeeZG=" + fee);
                    break;
                default:
                    return $"{_position}{GetLocateUrl()}";
            }

            // Stored parameters follow the fee pairs, in dictionary enumeration order.
            foreach (var param in dicParam)
            {
                lst.Add($"{param.Key}={param.Value}");
            }

            // Values are not URL-encoded. For example, Position "P1", Page "MBV2", Path
            // "MBV2ADV2.aspx", fee "3" and a stored pair a=b give
            // "P1/MBV2/MBV2ADV2.aspx?FeeZG=3&a=b".
            return $"{_position}{GetLocateUrl()}?{string.Join("&", lst)}";
        }

        /// <summary>
        /// 根据页面配置中的页码得到用于定位静态表的定位路径并返回一个定位路径
        /// </summary>
        /// <param name="fee">金额（万元）</param>
        public string GetJNLocateUrl(string fee)
        {
            var lst = new List<string>();
            // Switches on Page, not Path. Position appears twice: as the URL prefix and as
            // vinfoid.
            switch (Page)
            {
                case "MBV2Old":
                case "MBV2":
                case "MBV2ADV2":
                    lst.Add($@"vinfoid={Position}");
                    lst.Add($"valuevao={fee}");
                    break;
                case "MBTzmbV2":
                case "MBQT":
                    lst.Add($"vinfoid={Position}");
                    lst.Add($@"gcfyvalue={fee}"); //二级、三级
                    break;
                // These pages take only the fee, without vinfoid.
                case "MBJSFYZY":
                case "MBDetailsV1_Simple":
                    lst.Add($@"gcfyvalue={fee}"); //二级、三级
                    break;
                default:
                    // No query is added, so the stored parameters are dropped.
                    return $"{_position}{GetJNLocateUrl()}";
            }

            foreach (var param in dicParam)
            {
                lst.Add($"{param.Key}={param.Value}");
            }

            return $"{_position}{GetJNLocateUrl()}?{string.Join("&", lst)}";
        }


        /// <summary>
        /// 根据页面配置中的页码得到用于定位静态表的定位路径并返回一个定位路径
        /// </summary>
        /// <param name="fee">金额（万元）</param>
        public string GetJNGCLocateUrl(string fee)
        {
            var lst = new List<string>();
            // Differs from GetJNLocateUrl(string): only MBV2ADV2 uses valuevao, MBDetailsV1_Simple
            // also gets vinfoid, and MBV2Old and MBV2 fall to the bare URL.
            switch (Page)
            {
                case "MBV2ADV2":
                    lst.Add($@"vinfoid={Position}");
                    lst.Add($"valuevao={fee}");
                    break;
                case "MBTzmbV2":
                case "MBQT":
                case "MBDetailsV1_Simple":
                    lst.Add($"vinfoid={Position}");
                    lst.Add($@"gcfyvalue={fee}"); //二级、三级
                    break;
                case "MBJSFYZY":
                    lst.Add($@"gcfyvalue={fee}"); //二级、三级
                    break;
                default:
                    return $"{_position}{GetJNLocateUrl()}";
            }

            foreach (var param in dicParam)
            {
                lst.Add($"{param.Key}={param.Value}");
            }

            return $"{_position}{GetJNLocateUrl()}?{string.Join("&", lst)}";
        }

        /// <summary>
        ///     返回表示当前对象的字符串。
        /// </summary>
        /// <returns>
        ///     表示当前对象的字符串。
        /// </returns>
        public override string ToString()
        {
            // Query parameters are left out of this text.
            return $"[Position={_position}, Path={_path}, Page={Page}]";
        }
    }
}
