/*
 * Reads the user's Personalization.config through the MEF container's services. LoadConfig gathers
 * the recent project paths for the active render. If the file cannot be loaded, it logs the
 * failure and returns the built-in default settings instead. ReadNodeValue reads the first add
 * element of the same file, or of a given file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System.ComponentModel.Composition;
using QB.Fx;
using System.Windows.Threading;

namespace QB.Core.Services
{
    /// <summary>
    /// Lets the MEF container supply this class under its own type.
    /// </summary>
    [Export]
    public class LoadConfigurationService
    {
        private const string PersonalConfigFileName = "Personalization.config";
        #region historyPaths
        /// <summary>
        /// Built-in template with 19 distinct keys, all empty except ContractPrice, which is "0";
        /// LoadDefaultConfig parses it again on each call.
        /// </summary>
        string HistoryPaths = @"<?xml version=""1.0"" encoding=""utf-8""?>
<configuration>
  <appSettings>
    <add key=""DefaultCostFilePath"" value="""" />
    <add key=""DefaultAdjustPriceFilePath"" value="""" />
    <add key=""DefaultStatisticFilePath"" value="""" />
    <add key=""DefaultStatisticFile"" value="""" />
    <add key=""UserName"" value="""" />
    <add key=""ContractCode"" value="""" />
    <add key=""ContractPrice"" value=""0"" />
    <add key=""VerifyFilePath"" value="""" />
    <add key=""TaskFilePath"" value="""" />
    <add key=""FlagFilepath"" value="""" />
    <add key=""PlanMapFilepath"" value="""" />
    <add key=""ZHMXFilepath"" value="""" />
    <add key=""FBFXSubProjectFilepath"" value="""" />
    <add key=""RBSMapFilepath"" value="""" />
    <add key=""KJCLFlagFilepath"" value="""" />
    <add key=""CensusFilepath"" value="""" />
    <add key=""ContractCodeList"" value="""" />
    <add key=""EvaluationFilePath"" value="""" />
    <add key=""DefaultStatisticFilePath1"" value="""" />
  </appSettings>
</configuration>
";
        #endregion
        /// <summary>
        /// The two outcomes differ in shape: on success, keys are project paths and every value is
        /// "RecentFiles"; on fallback, keys are setting names from the template.
        /// </summary>
        public Dictionary<string, string> LoadConfig()
        {
            var render = GlobalConfig.GetContainer().GetExportedValue<IRender>();
            // The runtime type name of the render export; only entries whose Category matches it
            // exactly are kept.
            var renderename = render.GetType().Name;

            var envir = GlobalConfig.GetContainer().GetExportedValue<IEnvironment>();
            var configPath = $"{ConfigPath.PersonalizationPath}{PersonalConfigFileName}";

            // TryLoad has already shown a message box when it returns null, so a failed load shows
            // that box and then the log box.
            var addressDoc = this.TryLoad(configPath);
            if (addressDoc == null || addressDoc.Root == null)
            {
                envir.LogBox("加载配置文件失败，请检查配置！");
                var temp = this.LoadDefaultConfig();
                return temp;
            }

            #region 'Read main address'
            // read config
            var tempDic = new Dictionary<string, string>();
            foreach (var node in addressDoc.Root.Element("appSettings").Elements())
            {
                if (node == null)
                    continue;

                if (node.Attribute("key") == null)
                    continue;

                // Only the add entry keyed RecentFiles is read; its child elements list the files.
                if ("RecentFiles" != node.Attribute("key").Value)
                    continue;

                foreach (var childnode in node.Elements())
                {
                    if (!childnode.HasAttributes)
                        continue;

                    if (childnode.Attribute("PathItem") == null || childnode.Attribute("Category") == null)
                        continue;

                    var path = childnode.Attribute("PathItem").Value;
                    try
                    {
                        var fileExt = Path.GetExtension(path);
                        // The extension is upper-cased first, so "x.gbq4" matches, while ".gbq" or
                        // a path with no extension does not.
                        if (".GBQ4" != fileExt.ToUpper())
                            continue;

                        var category = childnode.Attribute("Category").Value;
                        if (renderename != category)
                            continue;

                        var key = node.Attribute("key").Value;

                        // Dictionary.Add throws on a path already present; the catch below logs it
                        // and skips it, so the first occurrence is kept.
                        tempDic.Add(path, key);
                    }
                    catch (Exception ex)
                    {
                        // Any exception inside the try is logged, and that single entry is skipped
                        // without stopping the loop.
                        envir.LogError("取导航路径的最近工程出错", ex.ToString());
                        continue;
                    }
                }
            }

            #endregion
            return tempDic;
        }
        public Dictionary<string, string> LoadDefaultConfig()
        {
            var configDoc = XDocument.Parse(HistoryPaths);
            var dic = new Dictionary<string, string>();
            try
            {
                foreach (var node in configDoc.Root.Element("appSettings").Elements())
                {
                    dic.Add(node.Attribute("key").Value, node.Attribute("value").Value);
                }
                return dic;
            }
            catch (Exception ex)
            {
                var envir = GlobalConfig.GetContainer().GetExportedValue<IEnvironment>();
                envir.LogError("加载默认配置", "加载默认配置加载出错", ex);
                // Callers get null rather than an empty dictionary when the template cannot be
                // read.
                return null;
            }
        }
        /// <summary>
        /// Swallows load errors after showing them to the user and returns null, so callers must
        /// check the result.
        /// </summary>
        private XDocument TryLoad(string file)
        {
            XDocument doc = null;
            try
            {
                doc = XDocument.Load(file);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("加载工程地址失败，请检查配置文件设置是否得当！");
                ex.ShowExceptionMessage();
            }

            return doc;
        }
        /// <summary>
        /// Exceptions from loading or navigating the file reach the caller. Value is the first add
        /// element's text content, not its key or value attribute.
        /// </summary>
        public string ReadNodeValue(string filepath = null)
        {
            // Same file name as PersonalConfigFileName; a non-empty filepath replaces this path
            // entirely.
            var path = $"{ConfigPath.PersonalizationPath}Personalization.config";
            if (!string.IsNullOrEmpty(filepath))
                path = filepath;

            var doc = XDocument.Load(path);
            var Root = doc.Element("configuration");
            var AppSettings = Root.Element("appSettings");
            var jg = AppSettings.Element("add").Value;

            return jg;
        }
    }
}
