/*
 * Holds a field name, a type string and an untyped default value.
 */
namespace RaldaZa.QD2013.Report.GenerateData
{
    public class NField
    {
        private string fieldname;
        private string type;
        private object defaultvalue;
    }
}
