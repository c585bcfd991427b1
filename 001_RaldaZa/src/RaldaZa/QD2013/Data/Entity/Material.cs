/*
 * Serializable record of one item: an int ID, an optional Sort, a double CLDJ and five strings.
 * Each is exposed through a get/set property that stores and returns its private field with no
 * checks. Nothing is computed or validated, so strings may be null or empty, and any double,
 * including a negative value or NaN, is kept as given.
 */
namespace RaldaZa.QD2013.Data.Entity
{
    using System;

    /// <summary>
    /// Runtime serialization driven by this attribute writes the private fields by name, so
    /// renaming a field changes the serialized form even if the property keeps its name.
    /// </summary>
    [Serializable]
    public class Material
    {
        private string clmc;
        private string cldw;
        private string clgg;
        private string cllb;
        private int id;
        /// <summary>
        /// Nullable, so an unset Sort stays null rather than becoming zero.
        /// </summary>
        private int? sort;
        private string clbh;
        /// <summary>
        /// Holds 0 until a caller assigns it.
        /// </summary>
        private double cldj;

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

        public int? Sort
        {
            get
            {
                return this.sort;
            }
            set
            {
                this.sort = value;
            }
        }

        public string CLBH
        {
            get
            {
                return this.clbh;
            }
            set
            {
                this.clbh = value;
            }
        }

        public string CLMC
        {
            get
            {
                return this.clmc;
            }
            set
            {
                this.clmc = value;
            }
        }

        public string CLDW
        {
            get
            {
                return this.cldw;
            }
            set
            {
                this.cldw = value;
            }
        }

        public string CLGG
        {
            get
            {
                return this.clgg;
            }
            set
            {
                this.clgg = value;
            }
        }

        public double CLDJ
        {
            get
            {
                return this.cldj;
            }
            set
            {
                this.cldj = value;
            }
        }

        public string CLLB
        {
            get
            {
                return this.cllb;
            }
            set
            {
                this.cllb = value;
            }
        }
    }
}
