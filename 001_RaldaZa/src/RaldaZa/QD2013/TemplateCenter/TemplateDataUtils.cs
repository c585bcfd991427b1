/*
 * Keeps a catalogue of pricing templates read from the shared template library and answers lookups
 * against it. AllTemplate loads the library once into a static list, mapping each record to a
 * TemplateInfoItem, and most queries filter that cached list; GetTemplateList() reloads and
 * replaces it, while a few ID lookups query the library directly and so see current records.
 * GetTemplateById and GetSubTemplate hand back copies made with TemplateInfoItem's copy
 * constructor, and subtemplate and template-file lists are ordered by Idx. TemplateInfoItem also
 * reads template metadata from XML attributes and saves a file into the local template store
 * through Upload.
 */
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Business.Core;
using RaldaZa.QD2013.Business.DataService.DbLibraryServices;
using RaldaZa.QD2013.Data.Core.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace RaldaZa.QD2013.TemplateCenter
{
    //模板总目录
    public static class TemplateDataUtils
    {
        #region 私有里字典
        //模板目录
        static List<TemplateInfoItem> _allTemplate;
        //模板列表
        static List<TemplateInfoItem> _templateList;
        /// <summary>
        /// Rebuilt by GetPriceModel and null until that runs, which is why GetTemplateKindList
        /// calls it first.
        /// </summary>
        static List<ComboxData> _priceModelList;
        #endregion

        /// <summary>
        /// Lazy cache: the first read queries the library and maps every record; later reads return
        /// the same list instance, so a caller that changes it changes the catalogue for everyone.
        /// </summary>
        static public List<TemplateInfoItem> AllTemplate
        {
            get
            {
                if(_allTemplate == null)
                {
                    _allTemplate = new DbLibraryService().GetShareTemplateLibrary().Select(p => TemplateInfoItem.GenerateInfo(p)).ToList();
                }
                return _allTemplate;
            }
        }
        /// <summary>
        /// Unlike the other list queries, this one always reloads the library and replaces the
        /// cache, so later AllTemplate reads see the fresh records too.
        /// </summary>
        static public List<TemplateInfoItem> GetTemplateList()
        {
            _allTemplate = new DbLibraryService().GetShareTemplateLibrary().Select(p => TemplateInfoItem.GenerateInfo(p)).ToList();
            // Read once into a local so every item is compared with one specialty value.
            var spcName = BasicInfo.SpecialtyName;
            return _allTemplate.Where(p => p.SpecialtyName == spcName).ToList();
        }


        /// <summary>
        /// Uses the cache without reloading; a null name matches only items whose SpecialtyName is
        /// null, as string equality treats two nulls as equal.
        /// </summary>
        static public List<TemplateInfoItem> GetTemplateListBySpecialty(string spcialtyName)
        {
            var lst = AllTemplate.Where(p => p.SpecialtyName == spcialtyName);

         

            return lst.ToList();
        }
        /// <summary>
        /// Runs the predicate over every cached item and returns a new list, so callers can sort or
        /// edit the list without touching the cache.
        /// </summary>
        static public List<TemplateInfoItem> GetTemplateList(Func<TemplateInfoItem, bool> predicate)
        {
            return AllTemplate.Where(predicate).ToList();
        }

        /// <summary>
        /// 通过ID获取值
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        static public string GetTemplatePathById(string id)
        {
            // A null id returns an empty string without touching the catalogue; an id that matches
            // nothing also ends at the empty string below.
            if (id == null)
            {
                return string.Empty;
            }
            try
            {
                // With duplicate IDs the first one in library order wins.
                var stms = AllTemplate.FirstOrDefault(p => p.ID == id);
                if (stms != null)
                {
                    return stms.Path;
                }
            }
            catch (Exception)
            {                
                throw;
            }
            return string.Empty;
            
        }

        static public XElement GetTemplateElement(string id)
        {
            var res=new DbLibraryService().GetBaseLibraryById(id);
            return XElement.Load(res.Path);
        }


        /// <summary>
        /// 根据规则和计税方式 获取本专业下的模板主文件
        /// </summary>
        /// <param name="ration"></param>
        /// <param name="taxMode"></param>
        /// <returns></returns>
        static public string GetMainTemplateIdBySpecAndTaxMode(string ration,string taxMode)
        {
            // Queries the library directly rather than the cache, so records added since the cache
            // was filled are found; returns null when no record has both this ration and this tax
            // mode.
            var _priceMode= new DbLibraryService().GetShareTemplateLibrary().Where(p => p.Ration == ration && p.PayTaxMode == taxMode).FirstOrDefault();
            if (_priceMode != null)
            {
                return _priceMode.ID;
            }
            return null;
        }

        /// <summary>
        /// 根据模板ID获取模板文档元信息
        /// </summary>
        /// <param name="id">模板ID</param>
        /// <returns></returns>
        static public TemplateInfoItem GetTemplateById(string id)
        {
            // A copy of the catalogue's item, or null when the catalogue holds no such id.
            var item = AllTemplate.FirstOrDefault(p => p.ID == id);
            // The copy keeps edits by the caller out of the cached catalogue.
            return item == null ? null : new TemplateInfoItem(item);
        }
        //返回子模板
        static public List<TemplateInfoItem> GetSubTemplate(string fPath)
        {
            // Paths holding ":" are matched by containing fPath itself; others by containing
            // fPath's folder plus a backslash, so for fPath "a\b\main.xml" an item passes when its
            // path contains "a\b\". Matches are copied, then sorted.
            var atpl = AllTemplate.Where(p => p.Path.Contains(":")
            ? p.Path.Contains(fPath)
            : p.Path.Contains(System.IO.Path.GetDirectoryName(fPath) + "\\")).Select(p => new TemplateInfoItem(p)).ToList();
            atpl.Sort(new ComparerTemplate());
            return atpl;
        }

        /// <summary>
        /// Orders templates by ascending Idx: Idx 3 against Idx 5 gives -2, so 3 comes first.
        /// </summary>
        class ComparerTemplate : Comparer<TemplateInfoItem>
        {
            public override int Compare(TemplateInfoItem x, TemplateInfoItem y)
            {
                return x.Idx - y.Idx;
            }
        }

        /// <summary>
        /// 获取相同目录下 总说明资源代码
        /// </summary>
        /// <param name="总模板路径"></param>
        /// <param name="模板类型"></param>
        /// <returns></returns>
        static public string GetSubTemplateResId(string 总模板路径,string 模板类型)
        {
            // For "a\b\main.xml" this is "a\b"; only catalogue items whose own file sits directly
            // in that folder qualify.
            string dir = System.IO.Path.GetDirectoryName(总模板路径);
            // The first item in that folder whose kind is "百复层级" supplies the ID; none gives an
            // empty string.
            var category = AllTemplate.FirstOrDefault(p => System.IO.Path.GetDirectoryName(p.Path) == dir && p.TemplateKind == "百复层级");
            if (category != null)
            {
                return category.ID;
            }
            else
            {
                return string.Empty;
            }
        }

        //获取主模板目录项
        static public TemplateInfoItem GetMainTemplateItem(string mbmc,string specialtyName)
        {
            // Searches the cache and yields null when no main template has this price model and
            // specialty.
            return GetTemplateList(p => p.PriceModel == mbmc && p.TemplateKind == "主模板"&&p.SpecialtyName== specialtyName).FirstOrDefault();
        }

        /// <summary>
        /// 获取专业主模板目录项
        /// </summary>
        /// <param name="mbmc"></param>
        /// <returns></returns>
        static public string GetMainTemplateItemId(string mbmc, string specialtyName)
        {
           // Reads the library directly; ValuModel is the record field that GenerateInfo maps to
           // PriceModel, so this matches the same value GetMainTemplateItem compares.
           var _info= new DbLibraryService().GetShareTemplateLibrary().Where(p => p.ValuModel == mbmc
            && p.TemplateKind == "主模板" && p.Specialty == specialtyName).FirstOrDefault();
            if (_info != null)
            {
                return _info.ID;
            }
            return null;
        }

        /// <summary>
        /// 获取指定工程+专业的模板文件
        /// </summary>
        /// <param name="spcialtyName"></param>
        /// <param name="templateKind"></param>
        /// <returns></returns>
        static public List<TemplateInfoItem> GetTemplateFile(string spcialtyName,string templateKind)
        {
            var lst = new List<TemplateInfoItem>();
            // Only when both arguments are null or empty is the result empty at once; if just one
            // is empty, the filter still compares against it as given.
            if (string.IsNullOrEmpty(spcialtyName) && string.IsNullOrEmpty(templateKind))
            {
                return lst;
            }
            else
            {
                lst = GetTemplateList(p => p.SpecialtyName == spcialtyName && p.TemplateKind == templateKind);
            }

            // Sorted by Idx through ComparerTemplate, as GetSubTemplate does.
            lst.Sort(new ComparerTemplate());
            return lst;
        }

        /// <summary>
        /// 获取模板列表
        /// </summary>
        /// <returns></returns>
        static public TemplateInfoItem GetTemplate(Func<TemplateInfoItem, bool> func)
        {
            // First cached item the function accepts, or null when none does.
            return GetTemplateList(p=> func(p)).FirstOrDefault();
        }

        /// <summary>
        /// 获取模板种类
        /// </summary>
        /// <returns></returns>
        static public List<TemplateKindItem> GetTemplateKindList()
        {            
            // Resets the price-model list on every call, so the kinds built below always come from
            // the fixed entries.
            GetPriceModel();
            var lst = _priceModelList.Select(p => CreateTemplateKindItem(p));           
            return lst.ToList();
        }

        /// <summary>
        /// 获取计价模式。招标（0），甲方（1），乙方（2）按定额（3）
        /// </summary>
        static public void GetPriceModel()
        {
            _priceModelList = new List<ComboxData>()
            {                
               new ComboxData("招标计价", "招标计价", "0"),
               new ComboxData("甲方审定", "甲方审定", "1"),
               new ComboxData("中标签约", "乙方中标", "2"),
               new ComboxData("按定额计价", "按定额计价", "3"),
            };
            
        }

        static TemplateKindItem CreateTemplateKindItem(ComboxData comboxData)
        {
            // ID and PriceModel both take the entry's ValueMember; Text takes its DisplayMember.
            return new TemplateKindItem() { ID = comboxData.ValueMember, Text = comboxData.DisplayMember,PriceModel = comboxData.ValueMember };
        }

        /// <summary>
        /// 造价模板 a unit of the project can take: a 默认 entry (no template file), then the library's
        /// main templates.
        /// </summary>
        static public List<TemplateInfoItem> GetTemplate_GL(RaldaZa.QD2013.Model.Document doc)
        {
            // ToList builds a new list, so the insert below leaves the cache unchanged, but the
            // items themselves are the cached instances, not copies.
            var lst = AllTemplate.Where(p => p.TemplateKind == "主模板").ToList();
            // The 默认 entry has an empty ID and Path, so it maps to no template file; setting ID
            // here replaces the GUID the field initializer gave it.
            lst.Insert(0, new TemplateInfoItem { ID = "", Name = "默认", Path = "", TemplateKind = "主模板" });
            return lst;
        }

    }

    /// <summary>
    /// Holds option values in public fields with no logic of its own; unset fields stay null or
    /// zero.
    /// </summary>
    public class GenCatOption
    {
        public string DirTemplateID;

        public string TemplateID;
        public string XXjMc;
        public string JxtbMc;
        public string MBMC;
        public string Ration;
        public string Province;

        public long XXjIdx;
        public long JxtbIdx;
    }


	//模板项定义
	[Serializable()]
	public class TemplateInfoItem : RaldaZa.QD2013.Plugins.DataLayer.IFilter
	{
		/// <summary>
		/// A new item gets a fresh GUID string as its ID from the field initializer until one is
		/// assigned.
		/// </summary>
		public TemplateInfoItem() { }
		/// <summary>
		/// Copies the ten catalogue fields from e, ID included, so the copy carries the source's ID
		/// rather than a new GUID; the other properties keep their defaults.
		/// </summary>
		public TemplateInfoItem(TemplateInfoItem e)
		{
			ID = e.ID;
			Name = e.Name;
			Path = e.Path;
			PriceModel = e.PriceModel;
			SpecialtyName = e.SpecialtyName;
			TemplateKind = e.TemplateKind;
			PayTaxMode = e.PayTaxMode;
			Ver = e.Ver;
			Idx = e.Idx;
			FolderName = e.FolderName;
		}
		#region 属性定义
		string 资源代码 = Guid.NewGuid().ToString();
		string 名称;
		string 路径;
		string 计价模式;
		string 专业名称;
		string 模板种类;
		string 计税方式;
		string 版本;
		int 索引;
		string 目录名称;

		/// <summary>
		/// Each property in this region is written by XmlSerializer as an XML attribute and stores
		/// its value only in the field declared above.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public string ID { get { return 资源代码; } set { 资源代码 = value; } }
		[System.Xml.Serialization.XmlAttribute]
		public string Name { get { return 名称; } set { 名称 = value; } }
		[System.Xml.Serialization.XmlAttribute]
		public string Path { get { return 路径; } set { 路径 = value; } }
		[System.Xml.Serialization.XmlAttribute]
		public string FolderName { get { return 目录名称; } set { 目录名称 = value; } }
		[System.Xml.Serialization.XmlAttribute]
		public string PriceModel { get { return 计价模式; } set { 计价模式 = value; } }
		[System.Xml.Serialization.XmlAttribute]
		public string SpecialtyName { get { return 专业名称; } set { 专业名称 = value; } }
		[System.Xml.Serialization.XmlAttribute]
		public string TemplateKind { get { return 模板种类; } set { 模板种类 = value; } }
		[System.Xml.Serialization.XmlAttribute]
		public string PayTaxMode { get { return 计税方式; } set { 计税方式 = value; } }
		[System.Xml.Serialization.XmlAttribute]
		public string Ver { get { return 版本; } set { 版本 = value; } }

		[System.Xml.Serialization.XmlAttribute]
		public int Idx { get { return 索引; } set { 索引 = value; } }
		#endregion

		/// <summary>
		/// Every attribute read here must exist: Attribute returns null for a missing one, and
		/// reading Value then throws. Path, Idx and FolderName are left unset.
		/// </summary>
		internal static TemplateInfoItem GetDataItemByDbInfo(XElement dbinfoElement)
		{
			TemplateInfoItem item = new TemplateInfoItem();
			item.ID = dbinfoElement.Attribute("ID").Value;
			item.Name = dbinfoElement.Attribute("Name").Value;
			item.PriceModel = dbinfoElement.Attribute("PriceModel").Value;
			item.SpecialtyName = dbinfoElement.Attribute("SpecialtyName").Value;
			item.TemplateKind = dbinfoElement.Attribute("TemplateKind").Value;
			item.PayTaxMode = dbinfoElement.Attribute("PayTaxMode").Value;
			item.Ver = dbinfoElement.Attribute("Ver").Value;
			return item;
		}

		/// <summary>
		/// Only Name is required; other missing attributes give null, a missing Idx gives 0, and an
		/// Idx that is not an integer makes int.Parse throw.
		/// </summary>
		internal static TemplateInfoItem GenerateInfo(XElement docElement, string path)
		{
			return new TemplateInfoItem
			{
				ID = docElement.Attribute("ID") == null ? null : docElement.Attribute("ID").Value,
				Name = docElement.Attribute("Name").Value,
				PriceModel = docElement.Attribute("PriceModel") == null ? null : docElement.Attribute("PriceModel").Value,
				SpecialtyName = docElement.Attribute("SpecialtyName") == null ? null : docElement.Attribute("SpecialtyName").Value,
				TemplateKind = docElement.Attribute("TemplateKind") == null ? null : docElement.Attribute("TemplateKind").Value,
				PayTaxMode = docElement.Attribute("PayTaxMode") == null ? null : docElement.Attribute("PayTaxMode").Value,
				Idx = docElement.Attribute("Idx") == null ? 0 : int.Parse(docElement.Attribute("Idx").Value),
				Path = path,
				Ver = docElement.Attribute("Ver") == null ? null : docElement.Attribute("Ver").Value
			};
		}

		internal static TemplateInfoItem GenerateInfo(string path)
		{
			// Reads the element named Root from the document loaded from path, then maps it with
			// the overload above, keeping path as the item's Path.
			var docElement = XmlHelper.GetDocFromFile(path).Element("Root");
			return GenerateInfo(docElement, path);
		}

		internal static TemplateInfoItem GenerateInfo(BaseLibrary item)
		{
			// ValuModel becomes PriceModel and Specialty becomes SpecialtyName; Idx is not set
			// here and stays 0.
			return new TemplateInfoItem()
			{
				ID = item.ID.ToString(),
				Name = item.Name,
				PriceModel = item.ValuModel,
				SpecialtyName = item.Specialty,
				TemplateKind = item.TemplateKind,
				PayTaxMode = item.PayTaxMode,
				Ver = item.Ver,
				Path = item.Path,
				FolderName=item.FolderName,
				Ration = item.Ration,
			};
		}

		/// <summary>
		/// 模板文件的类别: the library's template files are development files (开发文件) unless set otherwise.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public TemplateType TemplateType { get; set; }

		/// <summary>
		/// 模板名称 (the template's Name).
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string TemplateName { get { return Name; } }

		/// <summary>
		/// Whether the template's file is on this machine.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool FileExit { get { return !string.IsNullOrEmpty(Path) && System.IO.File.Exists(Path); } }

		/// <summary>
		/// The template file's data (its Root element, whose FyItem children are the fee rows it gives); null when the
		/// file is missing.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public XElement ExportDataTemplate { get { return FileExit ? XDocument.Load(Path).Root : null; } }

        /// <summary>The template's file.</summary>
        public string FilePath { get { return Path; } set { Path = value; } }

        /// <summary>The value a template filter reads: the price model (计价模式) the template is made for.</summary>
        public string Value { get { return PriceModel; } }

        /// <summary>The template's value of a filter rule; "odr" (the order) is its resource code.</summary>
        public string GetFilterRuleValue(ref RaldaZa.QD2013.Plugins.DataLayer.FilterRule rule)
        {
            // A null rule also yields the price model.
            return rule != null && rule.Name == "odr" ? ID : Value;
        }

		/// <summary> 模板编码: the template's resource code </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string Code { get { return ID; } set { ID = value; } }
		/// <summary> 定额 (the ration library) the template is for </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string Ration { get; set; }
		/// <summary> 建设模式: 整体建设 or 政府监管 </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string Jsms { get; set; }
		/// <summary> 计价类型: the price model </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string Jjlx { get { return PriceModel; } set { PriceModel = value; } }
		/// <summary>
		/// These bookkeeping properties are left out of XML serialization and only store values;
		/// nothing in this class computes them.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool IsSaveOver { get; set; }
		[System.Xml.Serialization.XmlIgnore]
		public bool SaveOver { get; set; }
		[System.Xml.Serialization.XmlIgnore]
		public DateTime LastUpdateDate { get; set; }
		[System.Xml.Serialization.XmlIgnore]
		public long FileSize { get; set; }
		[System.Xml.Serialization.XmlIgnore]
		public DateTime ModifiedDate { get; set; }
		[System.Xml.Serialization.XmlIgnore]
		public int FileType { get; set; }
		[System.Xml.Serialization.XmlIgnore]
		public string FileMd5 { get; set; }
		[System.Xml.Serialization.XmlIgnore]
		public byte[] ByteArray { get; set; }
		[System.Xml.Serialization.XmlIgnore]
		public string CodeAndLb { get; set; }
		[System.Xml.Serialization.XmlIgnore]
		public string Description { get; set; }

		/// <summary>
		/// Saves the file at filePath as this template into the local template store (保存模板): check decides whether
		/// to go on, fill reads the file into the template, done runs once it is kept; onError gets what went wrong
		/// (without one the error is thrown). False when check or fill refuses.
		/// </summary>
		public bool Upload(string filePath, Func<TemplateInfoItem, bool> check, Func<TemplateInfoItem, bool> fill,
			Func<TemplateInfoItem, bool> done, Action<Exception> onError)
		{
			try
			{
				// Set before the callbacks so check and fill see the new path; it stays set even
				// when a later step fails.
				FilePath = filePath;
				// Short-circuits: fill is not called when check refuses.
				if (!check(this) || !fill(this))
					return false;
				// Stamped before Keep so the stored template carries the save time.
				LastUpdateDate = DateTime.Now;
				RaldaZa.QD2013.QdViewShare.问题分析.Actions.TemplateCate.Instance.Keep(this);
				// The result is whatever done reports once the template is kept.
				return done(this);
			}
			catch (Exception ex)
			{
				// Without a handler the exception is rethrown with its original stack; with one it
				// is reported and the save counts as failed.
				if (onError == null)
					throw;
				onError(ex);
				return false;
			}
		}
    }

	/// <summary>
	/// One price model for selection lists; GetTemplateKindList fills ID and PriceModel with the
	/// same value.
	/// </summary>
	[Serializable]
	public class TemplateKindItem
	{
		string 资源代码;
		string 文本值;
		string 计价模式;

		[System.Xml.Serialization.XmlAttribute]
		public string ID { get { return 资源代码; } set { 资源代码 = value; } }

		[System.Xml.Serialization.XmlAttribute]
		public string Text { get { return 文本值; } set { 文本值 = value; } }

		[System.Xml.Serialization.XmlAttribute]
		public string PriceModel { get { return 计价模式; } set { 计价模式 = value; } }
	}
}
