/*
 * Settable description of one display column: caption, bound fieldName, alignment text, decimals
 * and width; it stores these values and checks none of them.
 */
namespace QdAnalyze
{
    public class ColumnConfig
    {
        public string caption
        {
            get;
            set;
        }

        public string fieldName
        {
            get;
            set;
        }

        public string alignment
        {
            get;
            set;
        }

        public int decimals
        {
            get;
            set;
        }

        public int width
        {
            get;
            set;
        }
    }
}
