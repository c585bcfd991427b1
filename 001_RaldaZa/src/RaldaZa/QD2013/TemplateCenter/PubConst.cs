/*
 * Struct used only to hold eleven string constants, the codes "5001" to "5011".
 */
namespace RaldaZa.QD2013.TemplateCenter
{
    public struct PubConst
    {
        /// <summary>
        /// These are const, so their values are copied into every assembly that uses them at
        /// compile time, and changing one needs those assemblies rebuilt. They are strings, so
        /// compare them as text, not as numbers.
        /// </summary>
        public const string TEMPLATE_CLASSTEMPLATE = "5001";
        public const string TEMPLATE_DIRTEMPLATE = "5002";
        public const string TEMPLATE_PROJECTSUMMARY = "5003";
        public const string TEMPLATE_COSTRATION = "5004";
        public const string TEMPLATE_COSTTEMPLATE = "5005";
        public const string TEMPLATE_INTEGRATEDPRICE = "5006";
        public const string TEMPLATE_OTHERCOST = "5007";
        public const string TEMPLATE_COMPLEXCOST = "5008";
        public const string TEMPLATE_FEECONDITION = "5009";
        public const string TEMPLATE_MANAGEMENTFEE = "5010";
        public const string TEMPLATE_COMPLEXCOSTWITHSB = "5011";
    }
}
