using System;
using VELVEREL.Fx.Applications.Components;
using VELVEREL.Core.Services;
using VELVEREL.Core.Controllers;
using VELVEREL.Core.Controllers.模块;
using VELVEREL.Core.DataModels;
using VELVEREL.Fx.Applications.Extensions.IO;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib;
using VELVEREL.Core.Common;
using VELVEREL.Core.DataModels.模块子项;
using VELVEREL.Core.UI;
using VELVEREL.Fx.CxDbLibrary;
using VELVEREL.Core.Controllers.模块.分部分项;
using VELVEREL.Core.Controllers.模块.清单计价;
using VELVEREL.Core.DataModels.模块;
using VELVEREL.Core.DataModels.模块子项.模块其他项目费;
using VELVEREL.Core.Controllers.模块.其他项目费;
using VELVEREL.Core.Controllers.模块.材料;
using System.Windows.Forms;
using VELVEREL.Core.DataModels.导入数据字段集合;
using VELVEREL.Core.DataModels.导入数据字段集合.ExcelFileds;
using VELVEREL.Core.DataModels.单位设置数据集;
using VELVEREL.Core.Controllers.控件.导入数据字段;

using VELVEREL.Infrastructure.Modules.Applications.Services;
using VELVEREL.Infrastructure.Modules.Applications.Providers;
using VELVEREL.Infrastructure.Interfaces.Applications;
using VELVEREL.Fx.Applications;
using VELVEREL.Infrastructure.Modules.Applications;
using VELVEREL.Core.Controllers.主界面.数据集;
using VELVEREL.Core.UI.Spreadsheet;
using VELVEREL.Core.UI.Spreadsheet.Data;
using DevExpress.XtraSpreadsheet;

using DevExpress.Spreadsheet;
using VELVEREL.Core.Business;
using VELVEREL.Model;
using VELVEREL.Core.UI.Other;
using VELVEREL.Fx.Applications.Extensions.Collections.Generic;
using Newtonsoft.Json;
namespace VELVEREL.Core.Base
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
            // Makes a copy by JSON round trip, so members are matched by name and unmatched ones
            // are dropped. For example, an object with Name="A" and Qty=2 converted to a type with
            // only Name gives Name="A". Errors raised by Json.NET, such as a reference loop in the
            // input, are not caught here.
            var result = JsonConvert.DeserializeObject<OutT>(JsonConvert.SerializeObject(inT));//返回的对象    
            return result;
        }
    }
}
