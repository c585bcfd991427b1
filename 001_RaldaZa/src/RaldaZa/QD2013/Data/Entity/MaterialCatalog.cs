/*
 * Serializable record holding an int ID, an optional Sort and ParentID, and the strings LBMC, CLLB
 * and LBBM. Each property passes straight through to its private field. It shares the property
 * names ID, Sort and CLLB with Material, but no code here links the two types.
 */
namespace RaldaZa.QD2013.Data.Entity
{
    using System;

    [Serializable]
    public class MaterialCatalog
    {
        private string lbmc;
        private string cllb;
        private string lbbm;
        private int id;
        private int? sort;
        /// <summary>
        /// Nullable, so a row may have no ParentID at all. No check ties the value to any existing
        /// ID, and nothing stops it from equalling this object's own ID.
        /// </summary>
        private int? parentId;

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

        public string LBMC
        {
            get
            {
                return this.lbmc;
            }
            set
            {
                this.lbmc = value;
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

        public int? ParentID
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

        public string LBBM
        {
            get
            {
                return this.lbbm;
            }
            set
            {
                this.lbbm = value;
            }
        }
    }
}
