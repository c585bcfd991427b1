/*
 * Copies a value into another type by serializing it to JSON and deserializing that text as OutT,
 * so members are matched by name and any member OutT lacks is dropped. The class derives from
 * Attribute, but Convert is static and needs no instance.
 */
using System;
using QB.Core.Controllers;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib;
using QB.Core.Common;
using System.Windows.Forms;

using QB.Infrastructure.Modules.Applications.Services;
using QB.Infrastructure.Modules.Applications;
using DevExpress.XtraSpreadsheet;

using DevExpress.Spreadsheet;
using QB.Core.Business;
using QB.Model;
using Newtonsoft.Json;
namespace QB.Core.Base
{
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class TypeConvert : Attribute
    {
        /// <summary>
        /// 通用型委托 转换方法调用
        /// </summary>
        /// <typeparam name="InT"></typeparam>
        /// <typeparam name="OutT"></typeparam>
        /// <param name="inT"></param>
        /// <returns></returns>
        public static OutT Convert< InT,OutT >(InT inT)
        {
            var result = JsonConvert.DeserializeObject<OutT>(JsonConvert.SerializeObject(inT));//返回的对象    
            return result;
        }
    }
}
