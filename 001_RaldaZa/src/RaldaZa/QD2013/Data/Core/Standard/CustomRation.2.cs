/*
 * Subclass of Ration that keeps every inherited data-access member and adds a private
 * CustomRationContent field.
 */
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core.Standard.Interface;
using RaldaZa.QD2013.Data.Core.Standard.Model;
namespace RaldaZa.QD2013.Data.Core.Standard
{
    /// <summary>
    /// 数据访问类:Ration
    /// </summary>
    public class CustomRation : Ration
    {
        private CustomRationContent _rationContents;

    }
}
