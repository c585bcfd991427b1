/*
 * Loads the list of adjustment groups from an XML file with XmlSerializer and finds the group for
 * a given name and pair of codes. The default constructor works out the file location, Load
 * replaces HsGroups as a whole, and GetMatchedGroup searches them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using System.Web.Caching;
using System.IO;

namespace RaldaZa.QD2013.QDBusiness
{
    public class TonHsTzHelper
    {
        string _path;
        #region 属性
        List<TonHsTzGroup> _hsGroups = new List<TonHsTzGroup>();
        public List<TonHsTzGroup> HsGroups
        {
            get { return _hsGroups; }
            private set { _hsGroups = value; }
        }
        #endregion

        public TonHsTzHelper()
        {
            // Tries the project config folder, then the install folder, then
            // Configuration.ConfigPath. The last candidate is kept even if it does not exist, and
            // in that case Load throws.
            _path = DataUtils.CurProject.ConfigPath + "\\" + Language.RuntimeText.TextManyElements.GetText("quantities_adjust_config.xml"); ;
            if (!File.Exists(_path))
            {
                _path = PathConfig.InstallPath + "\\" + Language.RuntimeText.TextManyElements.GetText("quantities_adjust_config.xml");
                if (!File.Exists(_path))
                {
                    _path = QDGCL.JBJC.BaseInfo.Configuration.ConfigPath + "\\" + Language.RuntimeText.TextManyElements.GetText("quantities_adjust_config.xml");
                }
            }
            if (!string.IsNullOrEmpty(_path))
            {
                Load(_path);
            }
        }
        public TonHsTzHelper(string path)
        {
            _path = path;
            Load(path);
        }
        public void Load(string path)
        {
            _path = path;
            // HsGroups is reset before loading, so a missing file leaves the helper with an empty
            // list as well as raising the exception.
            HsGroups = new List<TonHsTzGroup>();
            if (!string.IsNullOrEmpty(path) && System.IO.File.Exists(path))
            {
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(List<TonHsTzGroup>));
                FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
                HsGroups = serializer.Deserialize(fs) as List<TonHsTzGroup>;
                fs.Close();
            }
            else
            {
                throw new Exception("未找到调整文件");
            }
        }
        public TonHsTzGroup GetMatchedGroup(string name, string rationBh, string clBh)
        {
            // Returns the first group in file order whose name is equal and whose codes match, or
            // null when none does.
            TonHsTzGroup rt =
           HsGroups.FirstOrDefault(hsGroup => { return hsGroup.Name == name && hsGroup.IsMatch(rationBh, clBh); });
            return rt;
        }
    }
}
