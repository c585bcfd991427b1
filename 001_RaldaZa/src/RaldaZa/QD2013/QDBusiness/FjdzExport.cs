/*
 * Fills a fixed XML template (ExportTempl.FJDZ) with data from the workspace's project document,
 * then writes the result to a file or to a caller's stream. ExportToFile and ExportToStream each
 * load a fresh copy of the template and store the workspace and its Document in Workspace and
 * ProjectDoc. Each adds attributes from ProjectDoc.ProjectStructure.GcJbzb to a new element under
 * ZJWJ, then calls the DoExport_* section writers against the ZJSJTJ element. Only ExportToFile
 * first fills the m_GcgkItems cache from ProjectDoc.Gcgk and renames unmatched unit projects
 * through FilterDwgc; the GCMS section and the GetGcgkValue helpers read that cache. The
 * AddChildElement, SetAttribute and AddAttribute helpers all accept a null element and do nothing
 * with it, so a template node that is not found drops its whole branch without an error.
 */
using System;
using System.Xml;
using System.IO;
using System.Linq;

using System.Xml.Linq;

using System.Collections.Generic;

using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness.exports;


using RaldaZa.QD2013.Model.工具类;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 福建电子验收文档导出
    /// </summary>
    public sealed partial class FjdzExport : BaseTypeExport<FjdzExportOption>, IDisposable
    {
        /// <summary>
        /// Created on first access and kept in m_McHelper, so every later read in this exporter
        /// uses the same McMatchHelper and the same McMatchInfos.
        /// </summary>
        private McMatchHelper McHelper
        {
            get { return m_McHelper ?? (m_McHelper = new McMatchHelper()); }
        }
        /// <summary>
        /// Set at the start of each export; its Document is copied into ProjectDoc, which all the
        /// section writers read.
        /// </summary>
        IDocumentWorkspace Workspace { get; set; }
        /// <summary>
        /// 正在导出的工程文件，只能对它导出
        /// </summary>
        public RaldaZa.QD2013.Model.Document ProjectDoc { get; set; }

        /// <summary> 取得费率信息(20160329) </summary>
        Dictionary<string, string> CollectRations()
        {
            // Always returns exactly the three keys FWF, ZHF and LXL. Each value is the rate
            // rounded to two decimals with "%" appended, or "" when that project object is null.
            // For example, a Rate of 3.456 gives "3.46%". Math.Round uses its default
            // midpoint-to-even rule.
            Dictionary<string, string> rations = new Dictionary<string, string>();

            string jsfwf = ProjectDoc.JsfwxfProject == null ? "" :
                string.Format("{0}%", Math.Round(ProjectDoc.JsfwxfProject.Rate, 2));
            rations.Add("FWF", jsfwf);

            string zhf = ProjectDoc.ComprehensiveIndexsProject == null ? "" :
                string.Format("{0}%", Math.Round(ProjectDoc.ComprehensiveIndexsProject.Rate, 2));
            rations.Add("ZHF", zhf);

            string lxf = ProjectDoc.InterestRateProject == null ? "" :
                string.Format("{0}%", Math.Round(ProjectDoc.InterestRateProject.Rate, 2));
            rations.Add("LXL", lxf);

            return rations;
        }

        /// <summary> 计算工程造价(20160329) </summary>
        double CollectGczj(RaldaZa.QD2013.Model.Document doc)
        {
            // Sums Dwgcjecalculateresult over every Dwgc of every Dxgc of the given document, not
            // necessarily ProjectDoc. For example, unit results of 100.5 and 200 give 300.5. A
            // document with no single or unit projects gives 0.
            double gczj = 0;
            foreach (Dxgc dxgc in doc.Dxgcs)
                foreach (Dwgc dwgc in dxgc.Dwgcs)
                    gczj += dwgc.Dwgcjecalculateresult;

            return gczj;
        }

        /// <summary> 缓存工程概况项 </summary>
        void CacheGcgkItems()
        {
            // Rebuilds the cache on each call. ProjectDoc.Gcgk is deserialized from XML into
            // AdministrativeStructure entries, and each Code is mapped through FjdzGcgk.TagMapInfo
            // to the key name used by the export. Dictionary.Add throws ArgumentException if two
            // codes map to the same name.
            m_GcgkItems = new Dictionary<string, string>();

            FjdzGcgk.ConfigItem item;
            XNetHelper helper = XNetHelper.JsoNetHelper;
            List<RaldaZa.QD2013.Model.AdministrativeStructure> gcgks = helper.XmlToObj
                <List<RaldaZa.QD2013.Model.AdministrativeStructure>>(ProjectDoc.Gcgk);

            foreach (RaldaZa.QD2013.Model.AdministrativeStructure gcgk in gcgks)
            {
                item = FjdzGcgk.TagMapInfo(gcgk.Code);
                m_GcgkItems.Add(item.Name, gcgk.Value);
            }

            // Add throws if a mapped item is already named BTLX, so when this line runs the BTLX
            // lookup finds nothing. The value comes from SCGD, or is "" when SCGD is absent or
            // empty.
            m_GcgkItems.Add("BTLX", GetGcgkValue("BTLX", "SCGD"));
        }
        /// <summary>
        /// 格式化日期
        /// </summary>
        String DoGetXxjDate()
        {
            // The indexer throws KeyNotFoundException when QDRQ was not cached, and
            // Convert.ToDateTime parses with the current culture. The result is the year minus
            // 2000 followed by "y", the month followed by "m" and the day followed by "d", with no
            // zero padding.
            string qdrq = m_GcgkItems[EleGCGK.QDRQ];
            DateTime date = Convert.ToDateTime(qdrq);
            string a = String.Format("{0}y{1}m{2}d", date.Year-2000, date.Month, date.Day);
            return a.Replace("y0m", "y").Replace("m0d","m");


        }

        /// <summary> 导出文件(20160329) </summary>
        public override void ExportToFile(IDocumentWorkspace workspace, string filename)
        {
            // Every later step reads ProjectDoc, so both properties must be set before the cache
            // and sections are built.
            this.Workspace = workspace;
            this.ProjectDoc = Workspace.Document;

            // Must run before DoExport_GCMS and any GetGcgkValue call, because those read
            // m_GcgkItems.
            CacheGcgkItems();

            // The template string is parsed again on every export, so elements added by an earlier
            // export never carry over into this one.
            XDocument docx = XDocument.Load(new StringReader(ExportTempl.FJDZ));

            XElement zjsjElem = docx.Root;
            // Template children are located in the root's default namespace. Element returns null
            // when a name is not present, and the helpers below then skip that branch.
            XNamespace ns = zjsjElem.GetDefaultNamespace();

            // Changes DWMC on the unit projects of ProjectDoc itself, so the bracketed names stay
            // on the in-memory document after the export.
            FilterDwgc(); //只保留匹配项

            XElement zjwj = zjsjElem.Element(ns + EleZJZFX.ZJWJ);
            XElement zjsjtj = zjsjElem.Element(ns + EleZJZFX.ZJSJTJ);

            // The new child is created in EleNS and nested inside the template's ZJWJ element
            // under the same name.
            XElement zjwjEle = AddChildElement(zjwj, EleZJZFX.ZJWJ);
                     
            // AddAttribute writes any non-null string, including "", whereas SetAttribute below
            // omits empty values.
            AddAttribute(zjwjEle, EleZJZFX.ZJWJ_ZJLX, ProjectDoc.ProjectStructure.GcJbzb.ZJLX);
            AddAttribute(zjwjEle, EleZJZFX.ZJWJ_CFBXX, ProjectDoc.ProjectStructure.GcJbzb.CFBXX);
            // BDJ is used when it is non-empty, otherwise BJZJ. For example, BDJ "" with BJZJ
            // "1200" writes "1200". When both are empty, SetAttribute leaves the attribute out.
            string oneString = string.IsNullOrEmpty(ProjectDoc.ProjectStructure.GcJbzb.BDJ) ? ProjectDoc.ProjectStructure.GcJbzb.BJZJ : ProjectDoc.ProjectStructure.GcJbzb.BDJ;               
            SetAttribute(zjwjEle, EleZJZFX.ZJWJ_ZBKZJ, oneString);

            AddAttribute(zjwjEle, EleZJZFX.ZJWJ_ZBJ, ProjectDoc.ProjectStructure.GcJbzb.ZBJ);
            // BZ carries ZZBZ only when ZZBZ equals "是" exactly; any other value, including null,
            // falls to the else branch.
            if (ProjectDoc.ProjectStructure.GcJbzb.ZZBZ == "是")
            {
                AddAttribute(zjwjEle, EleZJZFX.ZJWJ_BZ, ProjectDoc.ProjectStructure.GcJbzb.ZZBZ);
            }
            else//备注字段的信息是固化的，否则可能与电子导出的信息不符
            {
                AddAttribute(zjwjEle, EleZJZFX.ZJWJ_BZ, ProjectDoc.ProjectStructure.GcJbzb.FJDZDCBZZFC);
            }


            // Takes the whole document and finds ZJWJ again itself, adding its GCZJLX element next
            // to the one created above.
            DoExport_GCZJZB(docx);

            // Section writers append under zjsjtj, so the order of these calls fixes the order of
            // the output children, such as GCMS before GCZLDJ.
            DoExport_GCMS(zjsjtj);


            DoExport_JSDW(zjsjtj);

            DoExport_SGDW(zjsjtj);

            DoExport_ZSM(zjsjtj);


            DoExport_JGXX(zjsjtj);

            DoExport_JJGD(zjsjtj);

            // Runs on ProjectDoc after the section writers above and before the custom adjustment
            // items are written.
            GctzUpdater bm = new GctzUpdater();
            bm.UpdateGclld(ProjectDoc);
            

            DoExport_CustomTZXMs(zjsjtj);

            // Gcbh is written under the ZLDJ attribute name and Gcmc under CSYW.
            XElement zjsjtjEle = AddChildElement(zjsjtj, EleZJZFX.ZJZFX_GCZLDJ);
            AddAttribute(zjsjtjEle, EleZJZFX.ZJZFX_GCZLDJ_ZLDJ,ProjectDoc.ProjectStructure.GcJbzb.Gcbh);
            AddAttribute(zjsjtjEle, EleZJZFX.ZJZFX_GCZLDJ_CSYW, ProjectDoc.ProjectStructure.GcJbzb.Gcmc);


            DoExport_GCZJZC(zjsjtj, ProjectDoc);

         

          
            // Only the MaterialPrice, MaterialPrice_Reality and PriceIndex states add the EHTML
            // marker. If the ZJDBJC/SJCLFX/ZJZF path is not found, AddChildElement gets null and
            // nothing is added.
            if (ProjectDoc.ProjectStructure.ProjectTypeResult.State == ProjectTypeState.MaterialPrice || ProjectDoc.ProjectStructure.ProjectTypeResult.State == ProjectTypeState.MaterialPrice_Reality || ProjectDoc.ProjectStructure.ProjectTypeResult.State == ProjectTypeState.PriceIndex)
            {
                XElement zjzb = IO.Xml.XmlHelper.GetFirstChild(zjsjElem, EleZJZFX.ZJDBJC, EleZJZFX.ZJDBJC_SJCLFX, EleZJZFX.ZJDBJC_SJCLFX_ZJZF);
                
                AddAttribute(AddChildElement(zjzb, "EHTML"), "CDATA", "TRUE");

            }
            /*生成并保存文档*/
            docx.Save(filename);
        }
        /// <summary> 过滤单位工程 </summary>
        void FilterDwgc()
        {
            // When no match infos are loaded, or IsEnforcedValidate is set, names are left
            // unchanged.
            if (McHelper.McMatchInfos.Count <= 0 || IsEnforcedValidate)
                return;

            //只导出匹配的单位工程
            Action<Dwgc> mapDwgc = dwgc =>
            {
                // The lookup uses both the unit code Dwgcbm and the name Dwgcmc. A unit with no
                // match has DWMC wrapped in 【】, for example "土建" becomes "【土建】". Each call wraps
                // again, so two calls give "【【土建】】".
                McMatchInfo matchInfo = McHelper.GetMatchInfo(dwgc.Dwgcbm, dwgc.Dwgcmc);
                if (matchInfo == null)
                    dwgc.DWMC = string.Format("【{0}】", dwgc.DWMC);                    
            };
            foreach (Dxgc dxgc in ProjectDoc.Dxgcs)
            {
                dxgc.Dwgcs.ForEach(mapDwgc);
            }
        }
        /// <summary> 导出 </summary>
        /// <param name="workspace"></param>
        /// <param name="stream">内存流</param>
        public void ExportToStream(IDocumentWorkspace workspace, Stream stream)
        {
            // Builds the same template as ExportToFile but skips CacheGcgkItems, FilterDwgc,
            // GctzUpdater, the GCZJZC section and the EHTML marker, and takes BZ straight from
            // GcJbzb.BZ. XDocument.Save(Stream) does not close the stream, so the caller keeps
            // ownership of it.
            this.Workspace = workspace;
            this.ProjectDoc = Workspace.Document;
            XDocument docx = XDocument.Load(new StringReader(ExportTempl.FJDZ));

            XElement zjsjElem = docx.Root;
            XNamespace ns = zjsjElem.GetDefaultNamespace();
          
            XElement zjwj = zjsjElem.Element(ns + EleZJZFX.ZJWJ);
            XElement zjsjtj = zjsjElem.Element(ns + EleZJZFX.ZJSJTJ);

                XElement zjwjEle = AddChildElement(zjwj, EleZJZFX.ZJWJ);
            
            AddAttribute(zjwjEle, EleZJZFX.ZJWJ_ZJLX, ProjectDoc.ProjectStructure.GcJbzb.ZJLX);
            AddAttribute(zjwjEle, EleZJZFX.ZJWJ_BZ, ProjectDoc.ProjectStructure.GcJbzb.BZ);

            AddAttribute(zjwjEle, EleZJZFX.ZJWJ_CFBXX, ProjectDoc.ProjectStructure.GcJbzb.CFBXX);
            string oneString = string.IsNullOrEmpty(ProjectDoc.ProjectStructure.GcJbzb.BDJ) ? ProjectDoc.ProjectStructure.GcJbzb.BJZJ : ProjectDoc.ProjectStructure.GcJbzb.BDJ;         
            SetAttribute(zjwjEle, EleZJZFX.ZJWJ_ZBKZJ, oneString);

            AddAttribute(zjwjEle, EleZJZFX.ZJWJ_ZBJ, ProjectDoc.ProjectStructure.GcJbzb.ZBJ);

            DoExport_GCZJZB(docx);

            // This path does not fill m_GcgkItems, so GCMS is built from whatever the cache holds
            // at this point.
            DoExport_GCMS(zjsjtj);

            DoExport_JSDW(zjsjtj);

            DoExport_SGDW(zjsjtj);

            DoExport_ZSM(zjsjtj);

            DoExport_JGXX(zjsjtj);

            DoExport_JJGD(zjsjtj);

            DoExport_CustomTZXMs(zjsjtj);

            XElement zjsjtjEle = AddChildElement(zjsjtj, EleZJZFX.ZJZFX_GCZLDJ);
            AddAttribute(zjsjtjEle, EleZJZFX.ZJZFX_GCZLDJ_ZLDJ, ProjectDoc.ProjectStructure.GcJbzb.Gcbh);
            AddAttribute(zjsjtjEle, EleZJZFX.ZJZFX_GCZLDJ_CSYW, ProjectDoc.ProjectStructure.GcJbzb.Gcmc);
            //文件写入流
            docx.Save(stream);
        }

        /// <summary>
        ///  检测导出工具导出的预算书
        /// </summary>
        public XDocument TestReport()
        {
           
            // Does not depend on ProjectDoc. The date attribute uses DateTime.Now in the current
            // culture's default format.
            return new XDocument(
                new XElement("root",
                    new XElement("item", new XAttribute("date", DateTime.Now.ToString()),
                        new XAttribute("name", "tester"))));
        }
        /// <summary> 判断项目类型是否与读取的项目类型相匹配 </summary>
        private bool IsMatchedProjectType(string projectType)
        {
            // 电子验评项目中选择的项目类型按照两个进行判断，如安装中选择了电气，则市政那部分内容不再导出
            List<string> qtFxgcStatValue = new List<string> { "其他", "其他:1", "其他:2", "其他:3", "其他:4", "其他:5" };//20180523限制导出其他分部
            // Each state is normalized before it is compared. The Reality,
            // IntegratedPrice_Material, DoubleMaterialPrice and both PriceIndex states count as
            // MaterialPrice, and RepairReality counts as Repair. The loop stops at the first
            // match. An empty result list, or a projectType outside the five cases, returns false.
            string localType;
            bool state = false;
            foreach (ProjectType item in ProjectDoc.ProjectStructure.ProjectTypeResults)
            {
                if (item.State == ProjectTypeState.MaterialPrice_Reality || item.State == ProjectTypeState.IntegratedPrice_Material || item.State == ProjectTypeState.DoubleMaterialPrice)
                {
                    //人材机-施工实际/施工工程量清单半费率计价均取出人材机-综合材料价。施工实际是为了解决电子验评导出时暂无该判断判断的遗留字段
                    localType = ProjectTypeState.MaterialPrice;
                }
                else if (item.State == ProjectTypeState.RepairReality)
                {
                    //设备安装-施工维护专用/设备安装-维修市级调解专用款
                    localType = ProjectTypeState.Repair;
                }
                else if (item.State == ProjectTypeState.PriceIndex ||
                    item.State == ProjectTypeState.PriceIndex_Repair)
                {
                    //指数算价施工、指数算价维修
                    localType = ProjectTypeState.MaterialPrice;
                }
                else
                {
                    localType = item.State;
                }
              
                switch (projectType)
                {
                    case ProjectTypeState.ConstructStr:
                        state = ProjectTypeState.ConstructStr == localType;
                        break;
                    case ProjectTypeState.Install:
                        state = ProjectTypeState.Install == localType;
                        break;
                    case ProjectTypeState.MunicipalStr:
                        state = ProjectTypeState.MunicipalStr == localType;
                        break;
                    case ProjectTypeState.Prepare:
                        state = ProjectTypeState.Prepare == localType;
                        break;
                    // Matches "其他" and "其他:1" to "其他:5" only; for example "其他:3" is true and
                    // "其他:6" is false.
                    case ProjectTypeState.QTFxgc:
                        state = qtFxgcStatValue.Contains(localType);
                        break;
                }
                if (state)
                {
                    break;
                }
            }
            return state;
        }


        #region other methods

        // generate new xml element
        private XElement AddChildElement(XElement parent, string name)
        {
            // The element is always created in EleNS, not in the template's default namespace. A
            // null parent returns null without creating anything, so chained helper calls on the
            // result do nothing.
            if (parent != null)
            {
                XElement element = new XElement(EleNS + name);
                parent.Add(element);
                return element;
            }
            return null;
        }

        // set attribute
        private void SetAttribute(XElement element, string name, string value)
        {
            // Skips null and "" values, so optional text fields leave no empty attribute.
            if (element != null && !string.IsNullOrEmpty(value))
            {
                AddAttribute(element, name, value);
            }
        }
        /// <summary>
        /// Skips a null value and forwards a present one to the double overload.
        /// </summary>
        private void SetAttribute(XElement element, string name, double? value)
        {
            if (element != null && value != null)
            {
                AddAttribute(element, name, value.Value);
            }

        }
        // add attribute
        private void AddAttribute(XElement element, string name, string value)
        {
            if (element != null && value != null)
            {
               // SetAttributeValue replaces an existing attribute of the same name instead of
               // adding a second one.
               element.SetAttributeValue(name, value);
            }
        }
        /// <summary>
        /// Uses XElement.Add, which throws InvalidOperationException if the attribute already
        /// exists. It returns the new attribute, or null when the element or value is null.
        /// </summary>
        private XAttribute AddAttribute(XElement element, string name, float? value)
        {
            if (element != null && value != null)
            {
                XAttribute xAttribute = new XAttribute(name, value.ToString());
                element.Add(xAttribute);
                return xAttribute;
            }
            return null;
        }
        /// <summary>
        /// The number is written with double.ToString in the current culture.
        /// </summary>
        private void AddAttribute(XElement element, string name, double value)
        {
            if (element != null && value != null)
            {
                element.SetAttributeValue(name, value.ToString());
             
            }
        }
        /// <summary>
        /// The return value is null on every path; the written attribute is reached through the
        /// element.
        /// </summary>
        private XAttribute AddAttribute(XElement element, string name, decimal value)
        {
            if (element != null)
            {
                element.SetAttributeValue(name, value.ToString());                

            }
            return null;
        }

        private void AddAttribute(XElement element, string name, long value)
        {
            if (element != null)
            {
            
                element.SetAttributeValue(name, value.ToString());
            }
        }
        /// <summary>
        /// Used for fixed sequence numbers, for example XH = 1 in DoExport_TYDZGCTZ.
        /// </summary>
        private void AddAttribute(XElement element, string name, int value)
        {

            if (element != null)
            {
                element.SetAttributeValue(name, value.ToString());

            }
        }

        /// <summary>
        /// 四舍五入保留两位小数
        /// </summary>
        /// <param name="d">需要四舍五入的浮点型数据</param>
        /// <param name="decimals">保留的小数位数</param>
        /// <returns>四舍五入后的数据</returns>
        private double RoundX(double d, int decimals)
        {
            // Rounds only the fractional part, half upward, and adds it back to the floor. For
            // example, 2.126 with 2 decimals splits into 2 and 0.126; then 12.6 + 0.5 floors to
            // 13, giving 0.13, so the result is 2.13. For -1.234 with 1 decimal, the floor is -2
            // and the fraction 0.766 becomes 0.8, so the result is -1.2. A negative decimals value
            // returns d unchanged.
            double num1;
            double num2;
            double num3;
            if (decimals >= 0)
            {
                num3 = Math.Floor(d);
                num2 = d - num3;
                num1 = Math.Pow(10, decimals);
                num2 = (Math.Floor(num2 * num1 + 0.5) / num1);
                d = num3 + num2;
            }
            return d;
        }

        /// <summary>
        /// 四舍五入保留小数位数
        /// </summary>
        /// <param name="d"></param>保留小数的double型数据
        /// <param name="decimals"></param>保留其小数位数
        /// <returns></returns>
        private string RoundXToString(double d, int decimals)
        {
            // Default double formatting drops trailing zeros, so a rounded 2.10 is written as
            // "2.1".
            return RoundX(d, decimals).ToString();
        }

        //返回指定字符串。如果不为空，则把"|"替换为","；如果为空，则返回"无"
        private static string GetFormatMacs(string macs)
        {
            if (string.IsNullOrEmpty(macs))
            {
                return "无";
            }
            else
            {
                return macs.Replace("|", ",");
            }
        }

        // generate 人员及机械信息
        private XElement NewRYJXX()
        {
            // The seven children are added in a fixed order. Each child whose attribute is set
            // uses the child's own name for the attribute. XM, LXFS and ZSBM get empty attributes,
            // RYLX gets Global.TYPE_08100, and QLSJ, RKSJ and WORKTYPE stay bare.
            XElement RYJXX = new XElement(EleNS + EleZJZFX.ZJZFX_RYJXX);
            XElement XM = new XElement(EleNS + EleZJZFX.ZJZFX_RYJXX_XM);
            XElement QLSJ = new XElement(EleNS + EleZJZFX.ZJZFX_RYJXX_QLSJ);
            XElement RKSJ = new XElement(EleNS + EleZJZFX.ZJZFX_RYJXX_RKSJ);
            XElement LXFS = new XElement(EleNS + EleZJZFX.ZJZFX_RYJXX_LXFS);
            XElement RYLX = new XElement(EleNS + EleZJZFX.ZJZFX_RYJXX_RYLX);
            XElement ZSBM = new XElement(EleNS + EleZJZFX.ZJZFX_RYJXX_ZSBM);
            XElement WORKTYPE = new XElement(EleNS + EleZJZFX.ZJZFX_RYJXX_WORKTYPE);

            // 姓名
            AddAttribute(XM, EleZJZFX.ZJZFX_RYJXX_XM, "");

            // 联系方式
            AddAttribute(LXFS, EleZJZFX.ZJZFX_RYJXX_LXFS, "");

            // 人员类型
            AddAttribute(RYLX, EleZJZFX.ZJZFX_RYJXX_RYLX, Global.TYPE_08100);

            // 证书编码
            AddAttribute(ZSBM, EleZJZFX.ZJZFX_RYJXX_ZSBM, "");

            RYJXX.Add(XM);
            RYJXX.Add(QLSJ);
            RYJXX.Add(RKSJ);
            RYJXX.Add(LXFS);
            RYJXX.Add(RYLX);
            RYJXX.Add(ZSBM);
            RYJXX.Add(WORKTYPE);

            return RYJXX;
        }

        //G装饰-人员机械绑定信息
        private XElement NewRYJXX23()
        {
            // Same seven children in the same order as NewRYJXX, but none of them carries an
            // attribute.
            XElement RYJXX = new XElement(EleNS + EleZJZFX.ZJZFX_RYJXX);
            XElement XM = new XElement(EleNS + EleZJZFX.ZJZFX_RYJXX_XM); // 姓名
            XElement QLSJ = new XElement(EleNS + EleZJZFX.ZJZFX_RYJXX_QLSJ);
            XElement RKSJ = new XElement(EleNS + EleZJZFX.ZJZFX_RYJXX_RKSJ);
            XElement LXFS = new XElement(EleNS + EleZJZFX.ZJZFX_RYJXX_LXFS); // 联系方式
            XElement RYLX = new XElement(EleNS + EleZJZFX.ZJZFX_RYJXX_RYLX); // 人员类型
            XElement ZSBM = new XElement(EleNS + EleZJZFX.ZJZFX_RYJXX_ZSBM); // 证书编码
            XElement WORKTYPE = new XElement(EleNS + EleZJZFX.ZJZFX_RYJXX_WORKTYPE);

            RYJXX.Add(XM);
            RYJXX.Add(QLSJ);
            RYJXX.Add(RKSJ);
            RYJXX.Add(LXFS);
            RYJXX.Add(RYLX);
            RYJXX.Add(ZSBM);
            RYJXX.Add(WORKTYPE);

            return RYJXX;
        }

        // generate 验收信息
        private XElement NewYJXX()
        {
            // Only the ZSBM child gets an attribute, and it is empty; ZLDJ and JGRQ stay bare.
            XElement YJXX = new XElement(EleNS + EleZJZFX.ZJZFX_YJXX);

            // 质量等级
            XElement QualityGrade = new XElement(EleNS + EleZJZFX.ZJZFX_YJXX_ZLDJ);
            // 证书编码
            XElement CertificateCode = new XElement(EleNS + EleZJZFX.ZJZFX_YJXX_ZSBM);
            // 竣工日期
            XElement CompletionDate = new XElement(EleNS + EleZJZFX.ZJZFX_YJXX_JGRQ);

            AddAttribute(CertificateCode, EleZJZFX.ZJZFX_YJXX_ZSBM, "");

            YJXX.Add(QualityGrade);
            YJXX.Add(CertificateCode);
            YJXX.Add(CompletionDate);

            return YJXX;
        }

        // generate 解密信息
        private XElement NewJMSBXX()
        {
            // Builds three bare children with no attributes.
            XElement JMSBXX = new XElement(EleNS + EleZJZFX.ZJZFX_JMSBXX);

            // 电脑机器码
            XElement MachineCode = new XElement(EleNS + EleZJZFX.ZJZFX_JMSBXX_DNJQM);

            // 解密串
            XElement DecryString = new XElement(EleNS + EleZJZFX.ZJZFX_JMSBXX_JMC);

            // 解密文件名
            XElement DecryName = new XElement(EleNS + EleZJZFX.ZJZFX_JMSBXX_JMWJM);

            JMSBXX.Add(MachineCode);
            JMSBXX.Add(DecryString);
            JMSBXX.Add(DecryName);

            return JMSBXX;
        }

        /// <summary>
        /// 调解费信息
        /// </summary>
        /// <returns></returns>
        private XElement NewRJXX()
        {           
            // This method and NewJSJD, NewKZXX and NewXTXX each return one new empty element in
            // EleNS. None of them attaches the element to a parent.
            XElement adjustmentCost = new XElement(EleNS + EleZJZFX.ZJZFX_RJXX);
            return adjustmentCost;
        }

        /// <summary>
        /// 计税阶段
        /// </summary>
        /// <returns></returns>
        private XElement NewJSJD()
        {
            XElement taxPeriod = new XElement(EleNS + EleZJZFX.ZJZFX_JSJD);
            return taxPeriod;
        }

        /// <summary>
        /// 控制信息
        /// </summary>
        /// <returns></returns>
        private XElement NewKZXX()
        {
            XElement kZXX = new XElement(EleNS + EleZJZFX.ZJZFX_KZXX);            
            return kZXX;
        }

        /// <summary>
        /// 限定版本信息
        /// </summary>
        /// <returns></returns>
        private XElement NewXTXX()
        {
            XElement xTXX = new XElement(EleNS + EleZJZFX.ZJZFX_XTXX);
            return xTXX;
        }
        #endregion

        #region Do Export

        // 导出 造价文件
        private void DoExport_GCZJWJ(XDocument doc)
        {
            XElement zjwjEle = doc.Root.Element(doc.Root.GetDefaultNamespace() + EleZJZFX.ZJWJ);

        }

        // 导出 工程造价文件
        private void DoExport_GCZJZB(XDocument doc)
        {
            /*
            <工程造价类型 造价类型="" 工程名称="" 工程造价=""/>
            */
            XElement zjwj = doc.Root.Element(doc.Root.GetDefaultNamespace() + EleZJZFX.ZJWJ);
            // The element goes under the template's own ZJWJ element, beside the nested one made
            // by the export methods.
            XElement zjlxEle = AddChildElement(zjwj, EleZJZFX.ZJWJ_GCZJLX);
            string projectType = ProjectDoc.ProjectStructure.ProjectTypeResult.State;
            // When HgxmModel is set, the type comes from the first entry of ProjectTypeResults
            // instead of ProjectTypeResult.
            if (ProjectDoc.HgxmLibOperations.HgxmModel != null)
            {
                projectType = ProjectDoc.ProjectStructure.ProjectTypeResults.FirstOrDefault().State;
            }
            AddAttribute(zjlxEle, EleZJZFX.ZJWJ_GCZJLX_ZJLX, projectType);

           
            // JsjgResult is written with its default ToString formatting.
            string gczjValue = ProjectDoc.ProjectStructure.GcJbzb.JsjgResult.ToString();
            AddAttribute(zjlxEle, EleZJZFX.ZJWJ_GCZJLX_GCZJ, gczjValue);
                // ProjectInfo must have a 项目名称 child, because .Value is read directly.
                AddAttribute(zjlxEle, EleZJZFX.ZJWJ_GCZJLX_GCMC, ProjectDoc.ProjectInfo.Element("项目名称").Value);
        }

        /// <summary>   工程概况</summary>
        private string GetGcgkValue(string itemName)
        {
            // A missing key gives String.Empty rather than an exception.
            string value;
            if (m_GcgkItems.TryGetValue(itemName, out value))
                return value;
            else
                return String.Empty;
        }
        /// <summary>   工程概况</summary>
        private string GetGcgkValue(params string[] itemNames)
        {
            // Returns the value of the first name whose cached value is non-empty. For example,
            // ("BTLX", "SCGD") with BTLX missing and SCGD "x" gives "x", and "" when none matches.
            // A single string argument binds to the non-params overload.
            var nameFinish = itemNames.FirstOrDefault(p => GetGcgkValue(p).Length > 0);
          
            return nameFinish == null ? "" : GetGcgkValue(nameFinish);
        }

        /// <summary>
        /// 把工程概况表中的值取出来转为Float
        /// </summary>
        private double GetGcgkValueAsFloat(string itemName, int decimals = -1)
        {
            // For JSGMZ with JSGMDW equal to "万方" (case-insensitive), the value is scaled as an
            // integer, so "3" becomes "30000". Convert.ToInt32 throws on a non-integer such as
            // "2.5", and the JSGMDW indexer throws if that key is missing.
            string itemValue = GetGcgkValue(itemName);
            /*万方:20160518*/
            if (itemName == "JSGMZ" && "万方".Equals(m_GcgkItems["JSGMDW"], StringComparison.OrdinalIgnoreCase))
            {
                itemValue = Convert.ToString(Convert.ToInt32(itemValue) * 10000);
            }
            double value = 0;
            // "/" maps to 0 instead of being parsed.
            if (itemValue != "/")
            {
                value = NumUtil.StringToDouble(itemValue, 0);
            }

            // 保存2位小数
            if (decimals >= 0)
            {
                value = RoundX(value, decimals);
            }

            return value;
        }

        /// <summary>
        /// Returns "" for a missing or empty item. Otherwise DateTime.Parse reads the value in the
        /// current culture and it is rewritten as yyyy-MM-dd with zero padding.
        /// </summary>
        private string GetGcgkValueAsFormatDateTime(string itemName)
        {
            string itemvalue = GetGcgkValue(itemName);
            if (string.IsNullOrEmpty(itemvalue))
                return "";
            return DateTime.Parse(itemvalue).ToString("yyyy-MM-dd");
        }

        //工程概况
        private void DoExport_GCMS(XElement vGcms)
        {
            if (vGcms == null)
                return;
            XElement gcmsElem = AddChildElement(vGcms, EleZJZFX.ZJZFX_GCMS);
            string tmpTagName = String.Empty;
            string tmpTagValue = String.Empty;
            decimal tmpdecimal = 0.0m;
            // Attributes follow the cache's enumeration order, and each is named with the item key
            // plus ZJZFX_GCMS__INFO.
            foreach (var item in m_GcgkItems)
            {
                tmpTagName = item.Key;
                if (tmpTagName == "JSGM" || tmpTagName == "JSZB" || tmpTagName == "GCZJ")
                {
                    // decimal.Parse throws on empty or non-numeric text such as "/". Math.Round on
                    // decimal rounds midpoints to even, so "12.345" is written as "12.34".
                    tmpdecimal = decimal.Parse(item.Value);
                    SetAttribute(gcmsElem, tmpTagName + EleZJZFX.ZJZFX_GCMS__INFO, (Math.Round(tmpdecimal, 2)).ToString());
                }
                else
                {
                    
                    tmpTagValue = item.Value;
                    // A "/" area is left out entirely; other empty values are dropped by
                    // SetAttribute.
                    if (tmpTagName == "HXTDMJ") //红线图面积
                    {
                        if (tmpTagValue == "/")
                            continue;
                    }

                    SetAttribute(gcmsElem, tmpTagName + EleZJZFX.ZJZFX_GCMS__INFO, tmpTagValue);
                }
            }
          
        }

        //建设单位
        private void DoExport_JSDW(XElement vJSDW)
        {
            if (vJSDW == null)
            {
                return;
            }
        }

        // 施工单位
        private void DoExport_SGDW(XElement vSgdw)
        {
           
        }

        // 责任人
        private void DoExport_ZSM(XElement vZsm)
        {

        }

        // 监管信息
        private void DoExport_JGXX(XElement vJGXX)
        {
        
         }

        // 建筑工地
        private void DoExport_JJGD(XElement vJJGD)
        {
           
        }

        //添加指定类型的造价调整项
        private void DoExport_TZXM(XElement vTzxm, string tzmc, string tznr, string tzsy, string tzbm = "")
        {
            
        }

        //添加常规的造价调整项
        private void DoExportCommonGCTZs(XElement vGCTZ)
        {
           
        }

        //添加特殊的造价调整项
        private void DoExportSpecialGCTZs(XElement vGCTZ)
        {
          
        }

        private void DoExport_TzXms(XElement vGCTZ, List<TzXm> vTzXms)
        {
            
        }

        // 添加造价调整项目
        private void DoExport_GCTZ(XElement vGCTZ)
        {
         
            // 输出常规的工程调整款
            DoExportCommonGCTZs(vGCTZ);

            // 输出特殊的工程调整款
            DoExportSpecialGCTZs(vGCTZ);
            
        }

        private void DoExport_CustomTZXMs(XElement vGCTZ)
        {
            
        }

        /// <summary>
        /// 分部分项清单：
        /// 1、材料暂估单价及调整表
        /// </summary>
        /// <param name="vGCTZ"></param>
        private void DoExport_TYDZGCTZ(XElement vGCTZ)
        {
            //没有填入内容，不生成tz项
            string tzsy = EleTZ.TZSY_TYDZGCTZ + "：" + ProjectDoc.ProjectInfo.Element("备注").Value;
            // The prefix alone means the 备注 text was empty, so no adjustment item is written.
            if (EleTZ.TZSY_TYDZGCTZ + "：" == tzsy)
                return;
            //必须要有运距
            var FxGclast = ProjectDoc.Dxgcs.SelectMany(p => p.Dwgcs).SelectMany(p => p.Fxgcs).LastOrDefault(p => p.Kind == "分部分项工程");
            // Takes the last fxgc of Kind "分部分项工程" across all unit projects, in document order.
            // When there is none, nothing is written.
            if (FxGclast == null)
                return;
            // With more than three items the second item is used, otherwise the first. For
            // example, five items pick index 1 and three pick index 0. An empty XmItems list
            // throws ArgumentOutOfRangeException, and a zero Yunju ends without writing.
            var OneXmItem = FxGclast.XmItems.Count > 3 ? FxGclast.XmItems[1] : FxGclast.XmItems[0];
            if (OneXmItem.Yunju == 0)
                return;
            //构建分部分项清单子节点
            XElement kTZXM = AddChildElement(vGCTZ, EleZJZFX.ZJZFX_GCTZ_TZXM);
            //序号
            AddAttribute(kTZXM, EleZJZFX.ZJZFX_GCTZ_TZXM_GCTZ_XH, 1);
            //调整项类型代码
            AddAttribute(kTZXM, EleZJZFX.ZJZFX_GCTZ_TZXM_GCTZ_LXDM, ";100;;;");
            //内容               
            AddAttribute(kTZXM, EleZJZFX.ZJZFX_GCTZ_TZXM_GCTZ_TZNR, "材料暂估单价及调整表");
            //汉字说明              
            AddAttribute(kTZXM, EleZJZFX.ZJZFX_GCTZ_TZXM_GCTZ_HZSM, EleTZ.TZSY_TYDZGCTZ);


            // The correction entry has six children in fixed order, each carrying an attribute
            // named like itself. Only JZXBM, JZXNR (the built tzsy text) and JZXJE hold non-empty
            // values.
            XElement kXX = AddChildElement(kTZXM, EleZJZFX.ZJZFX_GCTZ_TZXM_KXX);
            XElement kXXXM = AddChildElement(kXX, EleZJZFX.ZJZFX_GCTZ_TZXM_KXX_XXXM);
            //顺序码
            {
                //纠正项编码
                XElement element = new XElement(EleNS + EleZJZFX.ZJZFX_GCTZ_TZXM_KXX_XXXM_GCTZ_JZXBM);
                AddAttribute(element, EleZJZFX.ZJZFX_GCTZ_TZXM_KXX_XXXM_GCTZ_JZXBM, "86|-1");
                kXXXM.Add(element);
                //纠正项名称
                XElement element1 = new XElement(EleNS + EleZJZFX.ZJZFX_GCTZ_TZXM_KXX_XXXM_JZXMC);
                AddAttribute(element1, EleZJZFX.ZJZFX_GCTZ_TZXM_KXX_XXXM_JZXMC, "");
                kXXXM.Add(element1);
                //纠正项内容
                XElement element2 = new XElement(EleNS + EleZJZFX.ZJZFX_GCTZ_TZXM_KXX_XXXM_JZXNR);
                AddAttribute(element2, EleZJZFX.ZJZFX_GCTZ_TZXM_KXX_XXXM_JZXNR, tzsy);
                kXXXM.Add(element2);
                //计算规则码
                XElement element3 = new XElement(EleNS + EleZJZFX.ZJZFX_GCTZ_TZXM_KXX_XXXM_JSGZM);
                AddAttribute(element3, EleZJZFX.ZJZFX_GCTZ_TZXM_KXX_XXXM_JSGZM, "");
                kXXXM.Add(element3);
                //参数码
                XElement element4 = new XElement(EleNS + EleZJZFX.ZJZFX_GCTZ_TZXM_KXX_XXXM_CSM);
                AddAttribute(element4, EleZJZFX.ZJZFX_GCTZ_TZXM_KXX_XXXM_CSM, "");
                kXXXM.Add(element4);
                //纠正项金额
                XElement element5 = new XElement(EleNS + EleZJZFX.ZJZFX_GCTZ_TZXM_KXX_XXXM_JZXJE);
                AddAttribute(element5, EleZJZFX.ZJZFX_GCTZ_TZXM_KXX_XXXM_JZXJE, "1");
                kXXXM.Add(element5);
            }
            // Added after KXX, so EHTML is the last child of the item.
            AddChildElement(kTZXM, EleZJZFX.ZJZFX_GCTZ_TZXM_EHTML);
        }

        //添加造价调整项目:检查异常工故为用工调整项
        private void DoExport_YJBADZGCTZ(XElement vGCTZ)
        {

        }

        /// <summary>
        /// 设置项目编码
        /// </summary>
        /// <param name="prop"></param>
        /// <returns></returns>
        private void SetPropCode(GcProp prop)
        {
            
        }

        /// <summary>       
        /// O53规费不导出
        /// </summary>
        public string GetZylb(string ration)
        {
          
            return String.Empty;
        }

        // 造价总册
        private void DoExport_GCZJZC(XElement vGCZJZC, RaldaZa.QD2013.Model.Document doc)
        {
            
        }

   

        /// <summary>
        /// Appends to the caller's list without clearing it, keeping document order.
        /// </summary>
        void CollectDxgcs(RaldaZa.QD2013.Model.Document doc, List<Dxgc> dxgcs)
        {
            foreach (Dxgc dxgc in doc.Dxgcs)
            {
            

                //如果单项工程没有单位工程，则该单项工程不导出

                if (dxgc.Dwgcs.Count < 1)
                    continue;
                
                dxgcs.Add(dxgc);
            }
        }

        /// <summary>
        /// 提供检查异常工时使用的解析属性
        /// </summary>
        void DoExport_DXGC(XElement vDxgc, RaldaZa.QD2013.Model.Dxgc dxgc, int dxxh)
        {          
        }

        #region 导出工程量报表

        ///  导出工程量报表的单位子项
        void DoExport_DWGC(XElement vDwgc, RaldaZa.QD2013.Model.Dwgc dwgc, int dwxh)
        {
            
        }

        // 经济指标汇总表
        void DoExport_JGCLHZ(RaldaZa.QD2013.Model.Dwgc vDwgc, XElement vJGCL, ref double jgclf)
        {

        }

        /*费用项目*/
        void DoExport_FYXM(XElement vFYXM, RaldaZa.QD2013.Model.FyItem vFyItem)
        {
            
        }

        void DoExport_DWGCF(XElement vDWGCF, RaldaZa.QD2013.Model.Dwgc dwgc)
        {
           
        }

        void DoExport_FBGC(XElement vFBGC, Fxgc fxgc)
        {

        }
        /// <summary>
        /// 导出验证工程量的实体项(不过滤目录)
        /// </summary>
        /// <param name="vYZGJZZXM"></param>
        /// <param name="jgxm"></param>
        void DoExport_YZGJZZXM(XElement vYZGJZZXM, XmItem jgxm)
        {
           
        }

        void DoExport_QDXM(XElement vQDXM, RaldaZa.QD2013.Model.XmItem qdxm)
        {
           
        }

        /// <param name="xmTz">调整类别序号</param>
        /// <param name="isQuanJiao">是否全角</param>
        /// <returns></returns>
        string GetGctzText(XmTz xmTz, bool isQuanJiao)
        {
            return "";
            
        }

        // 导出定额取费模板的项目
        void DoExport_DEZM(XElement vDEXM, RaldaZa.QD2013.Model.XmItem dexm)
        {
            
        }

        /// <summary>
        /// 导出甬筋混凝土类的项目
        /// </summary>
        void DoExport_XHL(XElement vXHL, HLItem hlItem)
        {
            
        }

        /// <summary>
        /// 导出暂列金额类的项目
        /// </summary>
        void DoExport_QFTJXM(XElement vQFTJXM, GcProp gcProp)
        {
            
        }

        /// <summary>
        /// The quantity is written as an absolute value in "N3" format, with group separators in
        /// the current culture; for example -1234.5 becomes "1,234.500". XElement.Add throws if
        /// GFITEM_SL already exists on the element.
        /// </summary>
        void DoExport_QFBZXM(XElement vQFBZXM, FlItem flItem)
        {
            double kc = flItem.Dwsl;
            if (flItem.Dwsl < 0)
                kc *= -1;
            vQFBZXM.Add(new XAttribute(ns + EleGFXX.GFITEM_SL, kc.ToString("N3")));
        }

        /// <summary>
        /// 之前仅对“单位工程”导出措施模板，目前对查到的所有单位工程导出
        /// 措施费独立性
        /// </summary>
        void DoExport_CSXM(XElement vCSXM, Dwgc dwgc)
        {

        }

        void DoExport_CSFBGC(XElement vCSFBGC, Fxgc fxgc, int firstCsInx = -1)
        {

        }

        /// <summary>
        /// 更新专家定价费率
        /// 保存前做个更新
        /// </summary>
        void UpdateZjcsFl(XElement vZJCSXM, double js, double hj)
        {
            // Does nothing when the CS_R attribute is absent.
            XAttribute attrFl = vZJCSXM.Attribute(ns + EleZJZFX.CS_R);
            if (attrFl == null)
                return;
            // The rate is (hj - js) / hj, or 0 when hj is 0, written as a percentage rounded to
            // two decimals. For example, js 80 and hj 100 give "20%", js 120 and hj 100 give
            // "-20%", and hj 0 gives "0%".
            double t = hj - js;
            if (Math.Abs(hj) > 0)
                t = t / hj;
            else
                t = 0;
            string flstr = string.Format("{0}%", Math.Round(t * 100, 2));
            if (attrFl != null)
            {
                attrFl.SetValue(flstr);
            }
        }

        /// <summary>
        /// ResetZjcsFl和ResetCsfbgcHj结合一起使用，这里用这个值是因为如果单位工程的HJ小于所有分部工程总和会出现错误
        /// </summary>
        private void ResetZjcsFl(XElement vZJCS, FyTable zjcs)
        {
               
            //如果加载模板的时候单位工程costtotal都是0，需要重新计算
            if (zjcs.CostTotalLater == 0) 
            {
                // When CostTotalLater is 0, the CS_HJ values of all CSFBXM descendants are summed,
                // and each of them must carry that attribute. Passing js = 0 makes the rate "100%"
                // for a non-zero sum and "0%" for a zero sum. Otherwise CostTotal 90 and
                // CostTotalLater 100 give "10%".
                float? FbgcsCostTotalLater = 0.0f;
                vZJCS.Descendants(ns + EleZJZFX.CSFBXM).ToList().ForEach(p => FbgcsCostTotalLater += NumUtil.StringToFloat(p.Attribute(ns + EleZJZFX.CS_HJ).Value));
                UpdateZjcsFl(vZJCS, 0, FbgcsCostTotalLater.Value);
            }
            else
                UpdateZjcsFl(vZJCS, zjcs.CostTotal, zjcs.CostTotalLater);
        }

        /// <summary>
        /// 计算措施费安拆时更新措施项费率和措施费分部工程的HJ
        /// 专家定价费率更新
        /// </summary>
        private void ResetCsfbgcHj(XElement vCSFBGC, GcCatalog fxgc)
        {
           
        }


        /// <summary>
        /// 提供导出专家定价的措施项
        /// </summary>
        /// <param name="vZJCSXM"></param>
        /// <param name="csfyItem"></param>
        void DoExport_ZJCSXM(XElement vZJCSXM, FyItem csfyItem)
        {
           
        }

        /*其他项目*/
        void DoExport_QTXM(XElement vQTXM, Dwgc dwgc)
        {
            
        }

        void DoExport_QTXMFZC(XElement vQTXMFZC, FyItem vFyItem)
        {
          
        }

        void DoExport_ZLJEZC(XElement vZLJEZC, FyItem vFyItem)
        {
          
        }

        void DoExport_ZYZGJZC(XElement vZYZGJZC, FyItem vFyItem)
        {
           
        }

        void DoExport_ZCBFLB(XElement vZCBFLB, FyItem vFyItem)
        {
          
        }

        void DoExport_ZCBFXX(XElement vZCBFXX, FyItem vFyItem)
        {
          
        }

        void DoExport_YZGCZJF(XElement vYZGCZJF, FyItem vFyItem)
        {
        
        }

        void DoExport_SDDEGQZJF(XElement vSDDEGQZJF, FyItem vFyItem)
        {
          
        }

        void DoExport_YCJKXTZLF(XElement vYCJKXTZLF, FyItem vFyItem)
        {
          
        }

        void DoExport_FBRJCF(XElement vFBRJCF, FyItem vFyItem)
        {
          
        }

        void DoExport_GCZYCBPWF(XElement vGCZYCBPWF, FyItem vFyItem)
        {
            
        }

        void DoExport_ZTSNF(XElement vZTSNF, FyItem vFyItem)
        {
            
        }

        void DoExport_GLJHZ(XElement vGLJHZ, Dwgc vDwgc, XElement vZYCLSB, XElement vJGCL, ref double jgclf)
        {
           
            //实际并没有消耗  显示的材料只是材料表的子项
            string bd_clzt = (FjdzExportOption.Instance.LimitValve != 0 || LimitValveWrapper.Instance.HasLimit) ? "@CLZT" : "CLZT";
            // The node name depends on whether either limit is active. Nodes whose EmptyPropName
            // attribute contains "残值回收" are skipped; nodes without that attribute are kept. Each
            // kept node is converted by ClHzFactory and passed on in the order found.
            List<XElement> gljlist = vDwgc.SelectNodes("//" + bd_clzt).Where(p =>
            {
                XAttribute attribute = p.Attribute(EmptyPropName);
                return attribute == null || !attribute.Value.Contains("残值回收"); ;
            }).ToList();

            for (int count = 0; count < gljlist.Count; count++)
            {
               
                DoExport_GLJXX(vGLJHZ, ClHzFactory.Instance.CreateByClztResource(gljlist[count]));
            }
        }

        /// <summary> 导出机械材料汇总表(没有过滤) </summary>
        /// <param name="vJGCLXX"></param>
        /// <param name="vClHzItem"></param>
        void DoExport_JGCLXX(XElement vJGCLXX, ClHzItem vClHzItem, int jgclxh)
        {
       


        }

        /// <summary>
        /// 导出施工机械汇总表
        /// </summary>
        void DoExport_GLJXX(XElement vGLJXX, ClHzItem vClHzItem)
        {
           
        }

        #endregion

        #region IDisposable 成员

        /// <summary>
        /// m_ClAdjustments is set to null after being disposed, so a second Dispose call does not
        /// dispose it again.
        /// </summary>
        public void Dispose()
        {
            m_ProjectDoc = null;

            if (m_ClAdjustments != null)
            {
                m_ClAdjustments.Dispose();
                m_ClAdjustments = null;
            }
        }

        #endregion

        #endregion

        // 导出附加信息
        void DoExport_FJXX(XElement element, HLItem item, bool isPhbZc)
        {
        
        }
    }
}
