/*
 * Reads material records from an XML file at a stored path. GetMaterials re-reads and re-parses
 * the file on every call and stores the result in _materialDatas, so changes to the file show up
 * on the next call. A missing file makes GetMaterials return null, and the lookup methods treat
 * that as an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    public class MatCache : IDisposable
    {
        private string _path;
        private bool _loaded;
        private List<MaterialData> _materialDatas;

        public MatCache(string path)
        {
            _path = path;
            _loaded = false;
        }

        /// <summary>
        /// The element shows the file was read as XML; the materials are still read from the path
        /// on each call.
        /// </summary>
        public MatCache(string path, XElement root)
            : this(path)
        {
        }

        /// <summary>
        /// Maps each Table1 element to one MaterialData. Both ID and Idx come from the same Idx
        /// child element.
        /// </summary>
        private List<MaterialData> LoadFromXml(string path)
        {
            // 如果文件不存在则返回空
            if (CxDialog.FileOperationBll.IsFileExist(path) == false) return null;

            List<MaterialData> lst = new List<MaterialData>();
            // 使用XLinq进行访问
            XDocument xdoc = XDocument.Load(path);

            IEnumerable<XElement> xmlMats = from mat in xdoc.Descendants("Table1")
                                            select mat;
            foreach (var xmlItm in xmlMats)
            {
                lst.Add(new MaterialData
                {
                    ID = xmlItm.getXmlValueInt("Idx"),
                    PYM = xmlItm.getXmlValue("PYM"),
                    BH = xmlItm.getXmlValue("BH"),
                    MC = xmlItm.getXmlValue("MC"),
                    DW = xmlItm.getXmlValue("DW"),
                    GG = xmlItm.getXmlValue("GG"),
                    SL = xmlItm.getXmlValueDouble("SL"),
                    DJ = xmlItm.getXmlValueDouble("DJ"),
                    SQDJ = xmlItm.getXmlValueDouble("SQDJ"),
                    SHDJ = xmlItm.getXmlValueDouble("SHDJ"),
                    JJ = xmlItm.getXmlValueDouble("JJ"),
                    SQJJ = xmlItm.getXmlValueDouble("SQJJ"),
                    SHJJ = xmlItm.getXmlValueDouble("SHJJ"),
                    LB = xmlItm.getXmlValue("LB"),
                    Gyfs = xmlItm.getXmlValue("Gyfs"),
                    CKJ = xmlItm.getXmlValueDouble("CKJ"),
                    BZ = xmlItm.getXmlValue("BZ"),
                    PP = xmlItm.getXmlValue("PP"),
                    CLINFOBH = xmlItm.getXmlValue("CLINFOBH"),
                    Idx = xmlItm.getXmlValueInt("Idx"),
                });
            }
            return lst;
        }

        public MaterialData FinItem(string bm)
        {
            // Returns the first material whose BH equals bm, or null when none matches or the file
            // is missing.
            return (GetMaterials() ?? new List<MaterialData>()).Find(d => d.BH == bm);
        }

        /// <summary>
        /// Callers that need the list more than once should keep the result, because each call
        /// parses the file again.
        /// </summary>
        public List<MaterialData> GetMaterials()
        {
            _materialDatas = LoadFromXml(_path);
            return _materialDatas;
        }

        /// <summary>
        /// 获取与选中材料具有相同规格名称的材料，排除编号相同的
        /// </summary>
        /// <param name="mat"></param>
        /// <returns></returns>
        public IEnumerable<MaterialData> GetOtherSimilarMats(IMaterialData mat)
        {
            // Returns rows with the same GG as mat but a different BH, sorted by BH. For example,
            // with mat BH "001" and GG "M10", rows "003"/"M10" and "002"/"M10" come back in the
            // order "002", "003".
            return (GetMaterials() ?? new List<MaterialData>()).Where(p => p.GG == mat.GG && p.BH != mat.BH).OrderBy(p => p.BH);
        }

        #region IDisposable 成员

        public void Dispose()
        {
            // Only the path is cleared; XDocument.Load does not keep the file open between calls.
            _path = null;
        }

        #endregion IDisposable 成员
    }
}
