/*
 * Serializable record that pairs its own int CLID with the strings PCLBH and CLBH, a double HL, a
 * double CLDJ, an int ParentID and the descriptive strings also found on Material. Every property
 * is a plain read and write of its private field, with no validation or derived value, so callers
 * decide what goes into each.
 */
namespace RaldaZa.QD2013.Data.Entity
{
    using System;

    [Serializable]
    public class MaterialChild
    {
        private string pclbh;
        private string clbh;
        private string clmc;
        private string clgg;
        private string cldw;
        private string cllb;
        /// <summary>
        /// Non-nullable, so a freshly created instance reports CLID 0 until a caller sets it.
        /// </summary>
        private int clid;
        /// <summary>
        /// HL is stored exactly as given: zero, negative and fractional values are all accepted.
        /// </summary>
        private double hl;
        /// <summary>
        /// Nullable, so an unset Sort remains null instead of 0.
        /// </summary>
        private int? sort;
        private double cldj;
        /// <summary>
        /// Unlike MaterialCatalog.ParentID, this is a plain int, so an unset value cannot be told
        /// apart from an explicit 0.
        /// </summary>
        private int parentId;

        public int CLID
        {
            get
            {
                return this.clid;
            }
            set
            {
                this.clid = value;
            }
        }

        public string PCLBH
        {
            get
            {
                return this.pclbh;
            }
            set
            {
                this.pclbh = value;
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

        public double HL
        {
            get
            {
                return this.hl;
            }
            set
            {
                this.hl = value;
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

        public int ParentID
        {
            get
            {
                return this.parentId;
            }
            set
            {
                this.parentId = value;
            }
        }
    }
}
