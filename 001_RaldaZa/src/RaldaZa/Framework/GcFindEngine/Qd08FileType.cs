/*
 * Parses a bill-of-quantities XML stream into a ZjGc. Load buffers the stream in memory, closes
 * it, parses the XML and passes the root to loopGcs. loopGcs finds the first dwgc under info/gclx
 * and hands its qd elements to LoopXms. LoopXms turns each qd into a ZjQd holding its de entries,
 * indexed from 0, and its characteristic name/content pairs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml.Linq;
using System.Linq;

namespace RaldaZa.Framework.GcFindEngine
{
    public class Qd08FileType : BaseJjFileType
    {
        #region func_Xml文件类型_读取分部分项清单节点
        /// <summary>
        /// 获取分部分项项目，同时查询定额和特征
        /// </summary>
        /// <param name="elements">分部分项清单集合</param>
        /// <returns></returns>
        private void LoopXms(IEnumerable<XElement> elements, ZjGc zjGc)
        {
            foreach (var el in elements)
            {
                var qditem = new ZjQd()
                {
                    Bm = el.Element("bm") == null ? "" : el.Element("bm").Value,
                    Mc = el.Element("mc") == null ? "" : el.Element("mc").Value,
                    Dw = el.Element("dw") == null ? "" : el.Element("dw").Value,
                    Sl = el.Element("sl") == null ? 0.0 : Convert.ToDouble(el.Element("sl").Value)
                };
                qditem.DeItems = new DeGroup();
                qditem.TzItems = new TzGroup();
                // Takes de elements at any depth under any dexm; each one's Idx is its position,
                // so the third is 2, and ZjDe.GetLine returns that as "2".
                var dess = el.Descendants("dexm").Descendants("de");
                for (int i = 0; i < dess.Count(); i++)
                {
                    ZjDe de = new ZjDe();
                    var element = dess.ElementAt(i);
                    de.Bm = element.Element("bm") == null ? "" : element.Element("bm").Value;
                    de.Mc = element.Element("mc") == null ? "" : element.Element("mc").Value;
                    de.Sl = element.Element("sl") == null ? 0.0 : Convert.ToDouble(element.Element("sl").Value);
                    de.Idx = i;
                    qditem.DeItems.Add(de);
                }
                // Only direct tz children of tzs are read, and only the first xm inside each; a tz
                // with no xm is skipped.
                var tzs = el.Descendants("tzs").Elements("tz");
                foreach (var item in tzs)
                {
                    var xms = item.Element("xm");
                    if (xms == null)
                        continue;
                    Tz tz = new Tz();
                    tz.Mc = xms.Element("mc") == null ? "" : xms.Element("mc").Value;
                    tz.Nr = xms.Element("nr") == null ? "" : xms.Element("nr").Value;
                    qditem.TzItems.Add(tz);
                }
                zjGc.QdItems.Add(qditem);
            }
        }
        #endregion

        #region func_Xml文件类型_Get单位工程中的内容
        /// <summary>
        /// 循环子节点返回分部分项清单
        /// </summary>
        /// <param name="els"></param>
        /// <returns></returns>
        private void loopGcs(XElement element, ZjGc zjGc)
        {
            // Only the first dwgc is read; when there is none, QdItems stays empty.
            var dwgc = element.Descendants("info").Descendants("gclx").Descendants("dwgc").FirstOrDefault();
            if (dwgc != null)
                this.LoopXms(dwgc.Descendants("qdxm").Descendants("qd"), zjGc);
        }

        #endregion

        #region func_Xml文件类型_载入整个文件
        /// <summary>
        /// 从以序列方式访问的数据源加载计价工程中的单位工程和特征
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override ZjGc Load(System.IO.Stream input)
        {
            // The whole input is copied to memory and then closed here, so callers cannot read it
            // after Load.
            MemoryStream ms = new MemoryStream();
            input.CopyTo(ms);
            input.Close();
            // The bytes are parsed as read, and the parser detects their encoding.
            byte[] bytes = ms.ToArray();

            MemoryStream bytesms = new MemoryStream(bytes);

            var doc = XDocument.Load(bytesms);
            var result = new ZjGc();
            // A new ZjGc has no list yet, so one is created before LoopXms adds items.
            if (result.QdItems == null)
                result.QdItems = new List<ZjQd>();
            
            this.loopGcs(doc.Root, result);

            return result;
        }
        #endregion
    }
}
