using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Models.Commands
{
    /// <summary>
    /// 替换子目: the ration picked for a batch replacement as a record of its fields (JSON or XML). Each entry of
    /// dataTransformationModel names a field as "field@source".
    /// </summary>
    public static class ReplacedRationEntry
    {
        public static List<string> dataTransformationModel = new List<string> { "BH@DE", "MC@DE", "DW@DE" };

        private static string Field(string entry)
        {
            return entry.Split('@')[0];
        }

        /// <summary> The ration's fields as JSON </summary>
        public static string AntiTransform(XmItem xm)
        {
            var json = new JObject();
            foreach (var entry in dataTransformationModel)
            {
                var field = Field(entry);
                json[field] = (string)typeof(XmItem).GetProperty(field).GetValue(xm, null);
            }
            return json.ToString(Newtonsoft.Json.Formatting.None);
        }

        /// <summary> The fields of a record made by StringToXml, as JSON </summary>
        public static string AntiTransform(XElement xml)
        {
            var json = new JObject();
            foreach (var element in xml.Elements())
                json[element.Name.LocalName] = element.Value;
            return json.ToString(Newtonsoft.Json.Formatting.None);
        }

        /// <summary> Renames each entry as rename gives it; returns the entries </summary>
        public static List<string> Transform(Func<string, string> rename)
        {
            dataTransformationModel = dataTransformationModel.Select(rename).ToList();
            return dataTransformationModel;
        }

        /// <summary> A JSON record as XML: one element per field </summary>
        public static XElement StringToXml(string json)
        {
            var record = JObject.Parse(json);
            return new XElement("Ration", record.Properties().Select(p => new XElement(p.Name, (string)p.Value)));
        }
    }
}
