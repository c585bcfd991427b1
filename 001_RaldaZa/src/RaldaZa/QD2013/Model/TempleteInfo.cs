/*
 * Holds template and price-file settings stored through BaseStoreInfo. These are the index and
 * name of an Xxj file and a Jxtb file, a separate Yzgj pair for each, and template, region,
 * ration, directory, locate, tag and catalog identifiers, plus further plain strings. Every
 * property reads or writes its own storage with no checks or side effects, so any rules about
 * these values are kept by the callers.
 */
using System;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Marked Serializable, so every field declared here goes into a binary-serialized copy along
    /// with the BaseStoreInfo state.
    /// </summary>
    [Serializable()]
    public class TempleteInfo : BaseStoreInfo
    {
        /// <summary>
        /// A start value of -1 means no Xxj index has been chosen, and the three other index fields
        /// start the same way while every name field starts null.
        /// </summary>
        private long _xxjIndex = -1;
        private string _xxjMC;
        private long _yzgjXxjIndex = -1;
        private string _yzgjXxjMc;
        private long _jxtbIndex = -1;
        private string _jxtbMc;
        private long _yzgjJxtbIndex = -1;
        private string _yzgjJxtbMc;

        private string _mbMc;
        private string _mbID;
        private string _province;
        private string _ration;
        private string _dirMc;
        private string _locateId;
        private string _tags;
        private string _catalogTempleteId;
        private string _catalogCode;

        public TempleteInfo() : base() { }
        /// <summary>
        /// Hands owner to BaseStoreInfo, while the parameterless form leaves the base to its own
        /// default.
        /// </summary>
        public TempleteInfo(object owner) : base(owner) { }

        /// <summary>
        /// Index and name are set separately, so nothing here keeps XXJIndex and XXJMc in step.
        /// </summary>
        public long XXJIndex
        {
            get { return _xxjIndex; }
            set { _xxjIndex = value; }
        }
        public string XXJMc
        {
            get { return _xxjMC; }
            set { _xxjMC = value; }
        }
        /// <summary>
        /// The Yzgj pair is stored apart from the XXJ pair, so setting one leaves the other
        /// unchanged.
        /// </summary>
        public long YzgjXxjIndex
        {
            get { return _yzgjXxjIndex; }
            set { _yzgjXxjIndex = value; }
        }
        public string YzgjXxjMc
        {
            get { return _yzgjXxjMc; }
            set { _yzgjXxjMc = value; }
        }
        /// <summary>
        /// Jxtb index and name, again with -1 as the unset index.
        /// </summary>
        public long JXTBIndex
        {
            get { return _jxtbIndex; }
            set { _jxtbIndex = value; }
        }
        public string JXTBMc
        {
            get { return _jxtbMc; }
            set { _jxtbMc = value; }
        }
        public long YzgjJxtbIndex
        {
            get { return _yzgjJxtbIndex; }
            set { _yzgjJxtbIndex = value; }
        }
        public string YzgjJxtbMc
        {
            get { return _yzgjJxtbMc; }
            set { _yzgjJxtbMc = value; }
        }
        public string MBMC
        {
            get { return _mbMc; }
            set { _mbMc = value; }
        }
        public string MBID
        {
            get { return _mbID; }
            set { _mbID = value; }
        }
        public string Province
        {
            get { return _province; }
            set { _province = value; }
        }
        public string Ration
        {
            get { return _ration; }
            set { _ration = value; }
        }
        public string DirMC
        {
            get { return _dirMc; }
            set { _dirMc = value; }
        }
        public string LocateId
        {
            get { return _locateId; }
            set { _locateId = value; }
        }
        public string Tags
        {
            get { return _tags; }
            set { _tags = value; }
        }
        public string CatalogTempleteId
        {
            get { return _catalogTempleteId; }
            set { _catalogTempleteId = value; }
        }
        public string CatalogCode
        {
            get { return _catalogCode; }
            set { _catalogCode = value; }
        }

        // Plain values the callers read and write; each keeps the value last set.
        public int BDSFITEMTWO { get; set; }
        /// <summary>
        /// These auto-properties have no initializers, so the strings start null and BDSFITEMTWO
        /// starts at 0, unlike the index fields above that start at -1.
        /// </summary>
        public string FileManage { get; set; }
        public string FileType { get; set; }
        public string InformationFile { get; set; }
        public string Jd { get; set; }
        public string Jsdw { get; set; }
        public string Listting { get; set; }
        public string MachineSetFile { get; set; }
        public string TzListPath { get; set; }
        public string Year { get; set; }
        /// <summary>
        /// 规则编码: the code the project's fee rules are kept under; none is kept in this program's projects.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string GlgsBm { get; set; }
    }
}
