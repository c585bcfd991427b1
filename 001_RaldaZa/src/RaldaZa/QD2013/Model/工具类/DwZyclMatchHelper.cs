/*
 * Builds the unit's DwZyClSbItem rows from the ClInfo elements under ZLCLInfos/ZlSbInfos and
 * ZGCLInfos/ZgSbInfos. It fills each row's reference-type properties from same-named XML
 * attributes through reflection, using a caller-owned property cache. DocumentCheckAndInit runs
 * the constructor, then writes the rows into the document XML: the static Imported flag decides
 * whether a new DwZyClSbItems element is appended or the existing one is rewritten through
 * XMLFileWriter. After writing, it runs the Feitong apportionment. AttribAs parses text through a
 * per-type lookup and divides a nonzero multiple of ten by ten.
 */
using RaldaZa.QD2013.Model.材料;
using RaldaZa.QD2013.QDCommon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.Model.工具类
{
    /// <summary>
    /// 单位主要材料表 帮助类
    /// </summary>
    public partial class DwZyclMatchHelper
    {
        /// <summary>
        /// 导入标识
        /// </summary>
        public static bool Imported = false;
        /// <summary>
        /// 单文档验证与初始化
        /// </summary>
        /// <param name="doc">文档</param>
        /// <param name="isDebugVer">是否调试版，调试版时忽略检查，反复导入以方便调试</param>
        public static bool DocumentCheckAndInit(Document doc, XElement xDocument, Dictionary<string, DwZyClSbItemPlus> dict
             , Dictionary<string, JjMaterialData> xmlDict, Dictionary<Type, PropertyInfo[]> typePropertiesDic
           , bool isDebugVer)
        {
            // result stays true through the writing steps; only the FenTan outcome can turn it
            // false.
            bool result = true;
            var xDwgc = doc.GetDwgcElements();
            DwZyclMatchHelper dWAgentHelper = new DwZyclMatchHelper(xDwgc, dict, xmlDict, typePropertiesDic, isDebugVer);
            // DwZyClSbItems is still null when the constructor stopped early because one of the
            // two source sets was empty; that case and an empty list both return false before
            // anything is written.
            if (dWAgentHelper.DwZyClSbItems == null || dWAgentHelper.DwZyClSbItems.Count == 0)
            {
                return false;
            }
            // Imported is static, so only the first call in the process appends a new element to
            // xDocument; every later call, for any document, takes the else branch.
            if (!Imported)
            {
                XElement element = new XElement("DwZyClSbItems");
                xDocument.Add(element);
                element.Add(from i in dWAgentHelper.DwZyClSbItems
                            select i.ToXElement());
                Imported = true;
            }
            else
            {
                // A repeated import in a debug build returns true before writing and before
                // apportionment.
                if (isDebugVer)
                {
                    if (Imported)
                    {
                        // 调试版时忽略已经导入的情况，反复调试
                        return true;
                    }
                }
                new XMLFileWriter(doc).WriteElementFromLastIndex("DwZyClSbItems", from i in dWAgentHelper.DwZyClSbItems
                                                                select i.ToXElement());
            }
            //主、辅材分摊
            if (result)
            {
                // Apportionment runs only after the rows are in the XML, and its result becomes
                // the method's result.
                Feitong feitong= new Feitong(new RaldaZa.QD2013.QDCommon.ActionBox.ActionOption(doc));
                result = result&& feitong.FenTan();
            }
            return result;
        }

        /// <summary>
        /// 单位主要材料表
        /// </summary>
        public List<DwZyClSbItem> DwZyClSbItems
        {
            get;
            set;
        }

        public DwZyclMatchHelper()
        {

        }

        /// <summary>
        /// Returns without assigning DwZyClSbItems when either source set is missing, so callers
        /// see null rather than an empty list.
        /// </summary>
        public DwZyclMatchHelper(XElement xDwgc, Dictionary<string, DwZyClSbItemPlus> dict, Dictionary<string, JjMaterialData> xmlDict
            , Dictionary<Type, PropertyInfo[]> typePropertiesDic, bool isDebugVer)
        {

            #region 初始化 单位主要材料表

            List<DwZyClSbItem> dwZyClSbItems = new List<DwZyClSbItem>();
            var zlSbES = xDwgc.Elements("ZLCLInfos")
                .Elements("ZlSbInfos")
            ;
            var zgSbES = xDwgc.Elements("ZGCLInfos")
                .Elements("ZgSbInfos")
            ;
            if (zlSbES.Count() == 0 || zgSbES.Count() == 0)
            {
                return;
            }
            var zlClES = zlSbES.Elements("ClInfos")
                .Elements("ClInfo");
            var zgClES = zgSbES.Elements("ClInfos")
                                  .Elements("ClInfo")
                ;

            // ZL rows are added first with category 辅材, then ZG rows with no category, so the list
            // keeps that order.
            foreach (var zlClE in zlClES)
            {
                AddToDwZyClSbTable(zlClE, dwZyClSbItems, "辅材", dict, xmlDict, typePropertiesDic, isDebugVer);
            }
            foreach (var zgClE in zgClES)
            {
                AddToDwZyClSbTable(zgClE, dwZyClSbItems, null, dict, xmlDict, typePropertiesDic, isDebugVer);
            }
            #endregion
            DwZyClSbItems = dwZyClSbItems;
        }
        private void AddToDwZyClSbTable(XElement pElement, List<DwZyClSbItem> dwZyClSbItems, string lb
             , Dictionary<string, DwZyClSbItemPlus> dict, Dictionary<string, JjMaterialData> xmlDict, Dictionary<Type, PropertyInfo[]> typePropertiesDic, bool isDebugVer)
        {
            // An element is skipped only when it has a Formula attribute whose value holds no '#';
            // elements with no Formula attribute are kept.
            if (JudgeAndGetAttrib(pElement, Model.材料.DwZyClSbItem.Formula, out var attrFormula)
                && !attrFormula.Value.Contains("#"))
            {
                return;
            }
            DwZyClSbItem item = new DwZyClSbItem();


            // dict is keyed by the parent element's full XML text, so the text must match exactly.
            // The indexer throws when the key is absent; the null check below only covers a key
            // that maps to null.
            item.DwZyClSbItemPlus = dict[pElement.Parent.ToString()];

            if (item.DwZyClSbItemPlus == null)
            {
                return;
            }
            // The category is set before the attributes are copied, and only for ZL rows.
            if (lb != null)
            {
                item.DwZyClSbItemPlus.SetEditValueHystrix(item,
            Model.材料.HzClItemGeted.LB, lb);
            }
            // Only properties that are readable, writable and not value types are copied, such as
            // strings and lists; numeric properties are not filled from attributes here.
            var pProperties = GetPropertiesFromDic(typePropertiesDic, item.GetType());
            foreach (var prop in pProperties)
            {
                var curPrpValue = prop.GetValue(item, null);

                var attriteName = prop.Name;
                // A property with no same-named attribute keeps its current value.
                if (!JudgeAndGetAttrib(pElement, attriteName, out var attrValue)) { continue; }
                string newValue = AttribAsString(attrValue);
                //清单描述用原本的
                if (curPrpValue is List<QdMiaoShu> qdMiaoShu)
                {
                    lock (qdMiaoShu)
                    {
                        qdMiaoShu.Clear();
                        qdMiaoShu.AddRange(newValue.Split('\n').Select(s => new QdMiaoShu() { FullText = s }));
                    }
                }
                else
                {
                    // Other properties take the text converted by GetSetableValue and are set
                    // through SetEditValueHystrix.
                    item.DwZyClSbItemPlus.SetEditValueHystrix(item,
                                                    prop.Name, prop.GetSetableValue(newValue));
                }
            }
            // The three variables are copied only when xmlDict has the row's MC and that entry's
            // SL is nonzero.
            if (xmlDict.Keys.Contains(item.MC) && xmlDict[item.MC].SL != 0)
            {
                item.DwZyClSbItemPlus.SetByCheck(item, Model.材料.DwZyClSbItem.var_ResultMaterials, xmlDict[item.MC].VariableInfos);
                item.DwZyClSbItemPlus.SetByCheck(item, Model.材料.DwZyClSbItem.var_ClZyclTjfs, xmlDict[item.MC].Id);
                item.DwZyClSbItemPlus.SetByCheck(item, Model.材料.DwZyClSbItem.var_QXBM, xmlDict[item.MC].Qxbm);
            }
            // The row is added even when no attribute matched any property.
            dwZyClSbItems.Add(item);
        }

        /// <summary>
        /// The first request for a type computes its property list and stores it in the shared
        /// dictionary; later requests reuse that array.
        /// </summary>
        private PropertyInfo[] GetPropertiesFromDic(Dictionary<Type, PropertyInfo[]> typePropertiesDic, Type type)
        {
            if (!typePropertiesDic.TryGetValue(type, out var pProperties))
            {
                var dTypeProperties = from typeProp in type.GetProperties()
                                      where typeProp.CanWrite
                                          && typeProp.CanRead
                                          && !typeProp.PropertyType.IsValueType
                                      select typeProp;
                typePropertiesDic.Add(type, pProperties = dTypeProperties.ToArray());
            }

            return pProperties;
        }

        /// <summary>
        /// 判断并获取属性
        /// </summary>
        /// <param name="element"></param>
        /// <param name="name"></param>
        /// <param name="xAttribute"></param>
        /// <returns></returns>
        private bool JudgeAndGetAttrib(XElement element, string name, out XAttribute xAttribute)
        {
            // Both the result and the out attribute come from the OnHasAttribute extension.
            bool result = element.OnHasAttribute(name, out xAttribute);

            return result;
        }

        /// <summary>
        /// 作为字符串返回
        /// </summary>
        /// <param name="xAttribute"></param>
        /// <returns></returns>
        private string AttribAsString(XAttribute xAttribute)
        {
            return xAttribute.Value.ToString();
        }

        /// <summary>
        /// 作为合理的默认值返回，同时消除掉单位中可能存在的 十倍问题
        /// </summary>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="text"></param>
        /// <param name="defValue"></param>
        /// <returns></returns>
        /// <summary>
        /// 按值类型读文本的方法（AttribAs 用）：读得出时返回 true 并给出值
        /// </summary>
        public delegate bool TypeTryParse(string text, out object value);

        /// <summary>
        /// Lists the only four types AttribAs can parse; any other TValue falls back to defValue.
        /// </summary>
        private readonly Dictionary<Type, TypeTryParse> TypeTryParseEventy = new Dictionary<Type, TypeTryParse>
        {
            { typeof(double), (string text, out object value) => { var ok = double.TryParse(text, out var v); value = v; return ok; } },
            { typeof(decimal), (string text, out object value) => { var ok = decimal.TryParse(text, out var v); value = v; return ok; } },
            { typeof(int), (string text, out object value) => { var ok = int.TryParse(text, out var v); value = v; return ok; } },
            { typeof(long), (string text, out object value) => { var ok = long.TryParse(text, out var v); value = v; return ok; } },
        };

        /// <summary>
        /// Worked values for int: "30" parses to 30, which is a nonzero multiple of ten, so it
        /// becomes 3; "100" becomes 10 because only one division is done; "25" and "0" stay as they
        /// are. For double, "2.5" stays 2.5.
        /// </summary>
        private TValue AttribAs<TValue>(string text, TValue defValue = default(TValue))
        {

            if (this.TypeTryParseEventy.TryGetValue(typeof(TValue), out var tryparse)
                && tryparse(text, out var objValue))
            {
                // The cast holds because each parse delegate boxes a value of exactly the
                // looked-up type.
                var value = (TValue)objValue;
                var value2 = Convert.ToDouble(objValue);
                // The check is done on a double copy, so it works for all four types; ChangeType
                // turns the divided value back into TValue.
                if (value2 != 0 && value2 % 10 == 0)
                {
                    var value3 = value2 / 10;
                    value = (TValue)Convert.ChangeType(value3, typeof(TValue));
                }
                return value;
            }

            // Text that does not parse, or an unsupported type, gives defValue.
            return defValue;
        }
    }
}
