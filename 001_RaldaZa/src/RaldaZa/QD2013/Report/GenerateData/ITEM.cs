/*
 * Eight public string fields, width and column among them, all kept as text.
 */
namespace RaldaZa.QD2013.Report.GenerateData
{
    public class ITEM
    {
        public string FIELDMC;
        public string TYPE;
        public string XJMC;
        public string WIDTH;
        public string CHINESE;
        public string COL;
        public string JSS;
        public string XJ;
    }
}
