using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using QB.Main.Modules.Domain;

namespace QB.Core
{
    /// <summary>
    /// Stands in for the web service the project and evaluation templates are fetched from
    /// (the site it binds to): no such service is reached here, so every fetch is refused.
    /// </summary>
    public static class ServerManager
    {
        /// <summary>The site the template fetches go to.</summary>
        public static string Site { get; private set; }

        public static void SetSite(string site)
        {
            Site = site;
        }
    }

    /// <summary>
    /// Stands in for the template web service's client: it refuses every fetch (no inner
    /// exception, so the template controller asks no retry and keeps an empty list).
    /// </summary>
    public static class YljkHelper
    {
        public static List<ProjectTemplate> GetProjectTemplate()
        {
            throw new InvalidOperationException("模板服务不可用：" + ServerManager.Site);
        }

        public static List<EvalTemplate> GetEvalTemplates()
        {
            throw new InvalidOperationException("模板服务不可用：" + ServerManager.Site);
        }
    }

    /// <summary>
    /// Reads a template's calculation items and evaluation items from their XML files (the
    /// data-contract form of CalcTemplate and of a list of EvalItem).
    /// </summary>
    public static class TemplatesItemManager
    {
        public static CalcTemplate LoadCalcItem(string path)
        {
            return Load<CalcTemplate>(path);
        }

        public static List<EvalItem> LoadEvalItem(string path)
        {
            return Load<List<EvalItem>>(path);
        }

        private static T Load<T>(string path)
        {
            using (FileStream stream = File.OpenRead(path))
            {
                return (T)new DataContractSerializer(typeof(T)).ReadObject(stream);
            }
        }
    }

    /// <summary>
    /// QB's folders.
    /// </summary>
    public static class QBPath
    {
        /// <summary>招标控制价: the folder control-price projects of a template go into.</summary>
        public static string ZDKZJ
        {
            get { return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "QB", "ZDKZJ"); }
        }
    }
}
