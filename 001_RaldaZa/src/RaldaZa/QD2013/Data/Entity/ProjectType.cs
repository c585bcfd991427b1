/*
 * Serializable pair of an int ID and a TypeName string. Both properties store and return their
 * fields unchanged, so TypeName may be null.
 */
namespace RaldaZa.QD2013.Data.Entity
{
    using System;

    [Serializable]
    public class ProjectType
    {
        private int id;
        private string typeName;

        public int ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public string TypeName
        {
            get
            {
                return this.typeName;
            }
            set
            {
                this.typeName = value;
            }
        }
    }
}
