/*
 * Static properties shared across the whole process: the DBInfo resource list and three strings.
 * Any code that sets them changes them for every reader.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.Data.Resources.ComposeResource
{
    public class ResourceInfo
    {
        public static List<DBInfo> Resources { get; set; } 

        public static string ResourceStr { get; set; }  //定额，报价，市场，招标

        public static string TemplateKindStr { get; set; } //市区县乡镇

        public static string PriceModelStr{ get ; set ; }  //12，11，10 等
    }
}
