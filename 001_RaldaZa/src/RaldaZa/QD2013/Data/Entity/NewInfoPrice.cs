/*
 * Plain holder for a Name string, a Path string and a decimal Weight, each read and written
 * through its property without checks.
 */
namespace RaldaZa.QD2013.Data.Entity
{
    /// <summary>
    /// Unlike the other records in this namespace, it carries no Serializable attribute.
    /// </summary>
    public class NewInfoPrice
    {
        private decimal weight;
        private string name;
        private string path;

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public string Path
        {
            get
            {
                return this.path;
            }
            set
            {
                this.path = value;
            }
        }

        public decimal Weight
        {
            get
            {
                return this.weight;
            }
            set
            {
                this.weight = value;
            }
        }
    }
}
