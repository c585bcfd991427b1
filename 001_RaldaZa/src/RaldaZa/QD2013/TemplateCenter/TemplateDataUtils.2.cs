/*
 * Abstract class with three static lists, two of TemplateInfoItem and one of ComboxData, shared by
 * the whole process, plus a private Comparer<TemplateInfoItem> subtype for ordering template
 * items.
 */
namespace RaldaZa.QD2013.TemplateCenter
{
    using RaldaZa.Component;
    using RaldaZa.QD2013.Data.Core.Common;
    using RaldaZa.QD2013.QDCommon.Interface;
    using RaldaZa.QD2013.QDCommon.Model;
    using System.Collections;
    using System.Collections.Generic;

    public abstract class TemplateDataUtils
    {
        private static List<TemplateInfoItem> _templateGenItemListCache;
        private static List<TemplateInfoItem> _templateInfoModelListCache;
        private static List<ComboxData> 反調整列表;

        private class TemplateInfoItemComparer : Comparer<TemplateInfoItem>
        {
        }
    }
}
