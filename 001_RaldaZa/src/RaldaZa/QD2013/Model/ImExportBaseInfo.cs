/*
 * Holds attachment details shared by import and export records: the attachment version, file name
 * and compile category, plus a flag for whether project info has already been imported. Each is a
 * plain property over a backing field, with no validation or change tracking. GetFjDzVer adds a
 * display form of the version for listings.
 */
using System;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class ImExportBaseInfo : Element
    {
        private string _fjdzver;
        private string _fjDzWjmc;
        private string _fjDzBzlb;
        private bool _hasImportedGcxx;

        public ImExportBaseInfo() : base()
        {

        }

        public ImExportBaseInfo(object owner) : base(owner)
        {

        }

        /// <summary>
        /// 附件版本
        /// </summary>
        public string FjDzVer
        {
            get { return _fjdzver; }
            set { _fjdzver = value; }

        }

        /// <summary>
        /// 附件文件名称
        /// </summary>
        public string FjDzWjmc
        {
            get { return _fjDzWjmc; }
            set { _fjDzWjmc = value; }
        }

        /// <summary>
        /// 附件编制类别
        /// </summary>
        public string FjDzBzlb
        {
            get { return _fjDzBzlb; }
            set { _fjDzBzlb = value; }
        }


        /// <summary>
        /// 是否已经导入过
        /// </summary>
        public bool HasImportedGcxx
        {
            get { return this._hasImportedGcxx; }
            set { this._hasImportedGcxx = value; }
        }

        public string GetFjDzVer
        {
            get
            {
                // An empty version is shown as "-", and any other value is returned unchanged.
                if (this.FjDzVer.IsEmpty())
                    return "-";
                return (FjDzVer);
            }
        }
    }
}
