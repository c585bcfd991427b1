/*
 * Abstract class with no members declared here.
 */
namespace RaldaZa.QD2013.TemplateCenter
{
    using RaldaZa.QD2013.Data.Core.Common;
    using RaldaZa.QD2013.QDCommon.Model;

    public abstract class TemplateManager
    {
    }
}
