/*
 * Builds the material or machine code of an IClBh item. GetBm reads BMBH through either IClBm
 * interface, or through reflection when neither applies. It returns the trimmed text, or null when
 * that text is empty.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
namespace RaldaZa.QD2013.QDCommon.Utils
{
    public class ClBmFinder<TClItem> : ElementFinder<TClItem> where TClItem : RaldaZa.QD2013.Model.IClBh
    {
        /// <summary>
        /// 获取材料机械编码
        /// </summary>
        /// <param name="clItem"></param>
        /// <returns></returns>
        public static string GetBm(TClItem clItem)
        {
            StringBuilder sb = new StringBuilder();
            if (clItem is RaldaZa.QD2013.Model.项目.IClBm)
            {
                sb.Append(((RaldaZa.QD2013.Model.项目.IClBm)clItem).BMBH);
            }
            else if (clItem is RaldaZa.QD2013.Model.定额.IClBm)
            {
                sb.Append(((RaldaZa.QD2013.Model.定额.IClBm)clItem).BMBH);
            }
            else
            {
                // Covers types that have a BMBH property but implement neither interface. A null
                // property value appends nothing, so the result becomes null.
                var pInfo = clItem.GetType().GetProperty("BMBH");
                if (pInfo != null)
                {
                    sb.Append(pInfo.GetValue(clItem, null));
                }
            }
            string rt = sb.ToString().Trim();
            if (rt.Length == 0)
                rt = null;
            return rt; 
        }
    }
}
