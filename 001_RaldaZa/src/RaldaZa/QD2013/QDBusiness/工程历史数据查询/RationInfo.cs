using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Newtonsoft.Json;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.工程历史数据查询
{
    public class RationInfo : IXmInfo
    {
        /// <summary>
        /// Left out of serialization, so it is null after deserialization until set again.
        /// </summary>
        [NonSerialized]
        internal QdInfo Parent;

        public string BH { get; set; }

        public string MC { get; set; }

        public string DW { get; set; }

        public string LB { get; set; }

        public string SpecialtyName { get; set; }

        public double SL { get; set; }

        public double DJ { get; set; }

        public double DWYL { get; set; }

        public string JSGZ { get; set; }

        public int Idx { get; set; }

        public string GetIdx()
        {
            // Throws if Parent or its Parent is null. Idx 3 under entry "A" in project "P" gives
            // "P:A:3".
            return this.Parent.Parent.XMMC + ":" + this.Parent.XMMC + ":" + this.Idx;
        }

        public XmHzType XmHzType { get; set; }

        public string XmHzPropName { get; set; }

        public double XmHzXs { get; set; }

        public string CgTag { get; set; }

        public string GrTag { get; set; }

        public string ThTag { get; set; }

        public string DedjTag { get; set; }

        public bool Canceled { get; set; }

        public int DeHsIdent { get; set; }

        public string YMC { get; set; }

        public string Yzgj { get; set; }

        public string OriGCLB { get; set; }

        public bool IsJxtzxm { get; set; }

        public bool IsNewTonHsTzf { get; set; }

        public int DWXS { get; set; }

        public string TyGrTag { get; set; }

        public string TyJsQdBh { get; set; }

        public List<ClInfo> ClItems { get; set; }

        public List<HsLogInfo> HsLogs { get; set; }

        public IEnumerable<RationInfo> GetRations()
        {
            // A single ration yields only itself, so IXmInfo callers get one item.
            yield return this;
        }

        public GcRyjInfo GetRyjInfo()
        {
            // Returns the nearest ancestor that is a GcRyjInfo, or null when the chain ends
            // without one.
            for (var x = this.Parent; x != null; x = x.Parent)
            {
                var ryj = x as GcRyjInfo;
                if (ryj != null)
                {
                    return ryj;
                }
            }
            return null;
        }

        public QdInfo GetParent()
        {
            return this.Parent;
        }

        public string GetQdDW()
        {
            var parent = this.GetParent();
            if (parent != null)
            {
                // A zero DWXS drops the prefix; DWXS 100 with DW "m3" gives "(100)m3".
                return (parent.DWXS == 0 ? "" : "(" + parent.DWXS + ")") + parent.DW;
            }
            return "";
        }

        /// <summary>
        /// 序号 of the ration in the record it was read from ("X1" for the one a bill item without
        /// rations stands for).
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 工程量 as written in the record.
        /// </summary>
        public string CJL { get; set; }

        /// <summary>
        /// 定额全称: code, name and unit of what the ration stands for.
        /// </summary>
        public string DMQC { get; set; }

        /// <summary>
        /// 清单单价 of the bill item the ration belongs to, as written.
        /// </summary>
        public string QDDJ { get; set; }

        /// <summary>
        /// 清单单位 of the bill item the ration belongs to.
        /// </summary>
        public string QDDW { get; set; }

        /// <summary>
        /// The ration as one JSON object of name/text pairs, the form QdInfo.RationsAsJson stores
        /// and QdInfo.ReadRationFromJson reads back through FromJsonDictionary: every public
        /// property that has a value, numbers in the invariant culture, lists as their JSON text.
        /// </summary>
        public string ToJson()
        {
            var values = new Dictionary<string, string>();
            foreach (PropertyInfo property in typeof(RationInfo).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || !property.CanWrite)
                {
                    continue;
                }
                object value = property.GetValue(this, null);
                if (value == null)
                {
                    continue;
                }
                values[property.Name] = IsPlainValue(property.PropertyType)
                    ? Convert.ToString(value, CultureInfo.InvariantCulture)
                    : JsonConvert.SerializeObject(value);
            }
            return JsonConvert.SerializeObject(values);
        }

        /// <summary>
        /// Sets the properties named in a record written by ToJson; names the ration does not
        /// have are passed over.
        /// </summary>
        public void FromJsonDictionary(Dictionary<string, string> dic)
        {
            if (dic == null)
            {
                return;
            }
            foreach (KeyValuePair<string, string> pair in dic)
            {
                PropertyInfo property = typeof(RationInfo).GetProperty(pair.Key, BindingFlags.Public | BindingFlags.Instance);
                if (property == null || !property.CanWrite || pair.Value == null)
                {
                    continue;
                }
                Type type = property.PropertyType;
                object value;
                if (type == typeof(string))
                {
                    value = pair.Value;
                }
                else if (type.IsEnum)
                {
                    value = Enum.Parse(type, pair.Value);
                }
                else if (IsPlainValue(type))
                {
                    value = Convert.ChangeType(pair.Value, type, CultureInfo.InvariantCulture);
                }
                else
                {
                    value = JsonConvert.DeserializeObject(pair.Value, type);
                }
                property.SetValue(this, value, null);
            }
        }

        private static bool IsPlainValue(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal);
        }

        public string TstId { get; set; }

        public string Wind { get; set; }

        /// <summary>
        /// 定额调整所带的定额信息：是否替换、是否自动、是否置顶（记在 Wind 中，如 "010"）
        /// </summary>
        public static RationInfo CreateRis(bool isReplace, bool isAuto, bool isTop)
        {
            return new RationInfo { Wind = (isReplace ? "1" : "0") + (isAuto ? "1" : "0") + (isTop ? "1" : "0") };
        }
    }
}
