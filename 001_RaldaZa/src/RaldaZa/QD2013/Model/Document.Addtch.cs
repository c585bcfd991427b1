using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Core.Security;

namespace RaldaZa.QD2013.Model
{
    partial class Document
    {
        /// <summary>
        /// The indicator templates (ZbTemplateRow) read with the project whose rows are ignored on
        /// and taken back from an exchange; null when the project holds none.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<ZbTemplateRow> ZbTemplatesForIgnoreAndRecv { get; set; }

        /// <summary>
        /// Has the file the project is written to carry its information at its end (option.HeadInfo).
        /// </summary>
        public void SaveToFileProperty(QObjSaveOption option)
        {
            if (option != null)
            {
                option.HeadInfo = true;
            }
        }

        /// <summary>
        /// The first element named name: a direct child or, with isRecursion, one at any depth;
        /// null when there is none.
        /// </summary>
        public Element GetChild(string name, bool isRecursion)
        {
            return this.FindElement<Element>(element => element.GetName() == name, isRecursion);
        }

        /// <summary>
        /// Reads the project's settings from an entry that holds them as a JSON object of key-value
        /// pairs (the form of GcSettings.GetKeyValues) into Settings.
        /// </summary>
        private void ReadNeoSettings(IPackReader reader)
        {
            using (var text = new StreamReader(reader.GetStream()))
            {
                var keyValues = JsonConvert.DeserializeObject<Dictionary<string, string>>(text.ReadToEnd());
                this.Settings.SaveKeyValues(keyValues, false);
            }
        }

        /// <summary>
        /// Copies the control price cache held in the entry into a new cache file, which then
        /// counts as read (see zbkzjCacheFileRead).
        /// </summary>
        private void ReadZbkzjCache(string name, string comment, IPackReader reader)
        {
            var cache = new ZbkzjCacheFile();
            cache.GetNewCachePath();
            using (var file = File.Create(cache.CacheFile))
            {
                reader.GetStream().CopyTo(file);
            }
            cache.IsRead = true;
            this.zbkzjCacheFile = cache;
        }
    }
}
