using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace QdAnalyze
{
    /// <summary>
    /// What the index analysis's detail window (XmGsForm) shows: its mode (DetailsGSX: 0 归属项, 1 工程量, 2 材料量,
    /// 3 机械量, 4 管理费, 5 税费), whether quantities accumulate (DetailsLJSD) and the settings of its index, labour
    /// and material, and price columns (JSON).
    /// </summary>
    public class ZbAnalyzeSet
    {
        public int DetailsGSX { get; set; }
        public int DetailsLJSD { get; set; }
        public string DetailsZB { get; set; }
        public string DetailsRCJ { get; set; }
        public string DetailsXm { get; set; }
    }

    /// <summary>The index model of a project: its detail settings.</summary>
    public class ZbModel
    {
        public ZbAnalyzeSet AnalyzeSet { get; } = new ZbAnalyzeSet();
    }

    /// <summary>The index columns the detail window shows.</summary>
    public class ZbGvmItem
    {
    }

    /// <summary>The labour, material and machine (人材机) columns the detail window shows.</summary>
    public class RcgvmItem
    {
    }

    /// <summary>The price (价格) columns the detail window shows.</summary>
    public class JgvmItem
    {
    }

    /// <summary>
    /// Settings kept as JSON text.
    /// </summary>
    public static class ParameterDetails
    {
        /// <summary>The settings of the text (new ones for an empty text).</summary>
        public static T Deserialize<T>(string json) where T : new()
        {
            return string.IsNullOrWhiteSpace(json) ? new T() : JsonConvert.DeserializeObject<T>(json);
        }
    }

    /// <summary>The estimate settings of a project part (项目估算): whether a bill's sub estimates count.</summary>
    public class XmGsksSetting
    {
        public int FbQdIncludeSubGs { get; set; }
    }

    /// <summary>The estimate provider of a project: its estimate settings, one for the project.</summary>
    public class EzPrjProvider
    {
        public List<XmGsksSetting> cxDoXmGskss { get; } = new List<XmGsksSetting> { new XmGsksSetting() };
    }
}
