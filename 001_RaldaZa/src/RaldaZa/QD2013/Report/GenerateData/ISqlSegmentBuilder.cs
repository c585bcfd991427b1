/*
 * Collects name-value pairs through typed SetFieldValue overloads and produces an INSERT statement
 * for the given table name.
 */
namespace RaldaZa.QD2013.Report.GenerateData
{
    public interface ISqlSegmentBuilder
    {
        void SetFieldValue(string name, string value);
        void SetFieldValue(string name, double value);
        void SetFieldValue(string name, float value);
        void SetFieldValue(string name, int value);
        void SetFieldValue(string name, bool value);
        string GenerateInsertSQL(string tablename);
    }
}
