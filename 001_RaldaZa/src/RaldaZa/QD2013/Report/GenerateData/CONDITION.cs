/*
 * Six public string fields, so every value, defaults and flags included, is kept as text.
 */
namespace RaldaZa.QD2013.Report.GenerateData
{
    public class CONDITION
    {
        public string MC;
        public string TYPE;
        public string LIST;
        public string DEFAULT;
        public string USEREDIT;
        public string SHOWMC;
    }
}
