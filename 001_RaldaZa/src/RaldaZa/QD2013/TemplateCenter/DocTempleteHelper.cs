/*
 * Abstract class nesting 工程模板错误, an Exception subtype with no added members, so catch blocks can
 * single it out by type.
 */
namespace RaldaZa.QD2013.TemplateCenter
{
    using RaldaZa.Component;
    using RaldaZa.QD2013.Data.Core.Common;
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.QDCommon.Interface;
    using RaldaZa.QD2013.QDCommon.Model;
    using RaldaZa.QD2013.TemplateCenter.UT;
    using System;

    public abstract class DocTempleteHelper
    {
        public class 工程模板错误 : Exception
        {
        }
    }
}
