/*
 * Snapshots the values of a GcCatalog's public readable properties into a name-to-value dictionary
 * once, at construction, and answers lookups by name through FindValue. Doubles, enums and
 * DateTime values are stored under the property name. DefItemData and GlbItemData are expanded
 * into dotted keys prefixed with the definition's Bh. Every stored pair is also written to an
 * optional dictionary supplied by the caller. Dispose empties and drops both dictionaries,
 * including the caller's; FindValue afterwards throws because its dictionary is null.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using RaldaZa.Common;

namespace RaldaZa.QD2013.Model
{
    public class GcCatalogKvCacheFinder : IKvFinder, IDisposable
    {
        Dictionary<string,object> _valueDictionary;

        IDictionary<string, object> _cachDictionary;

        /// <summary>
        /// A null catalog leaves the finder empty, so every lookup returns false.
        /// </summary>
        public GcCatalogKvCacheFinder(GcCatalog gcCatalog,IDictionary<string, object> cachDictionary = null) {
            this.BuildCache(gcCatalog,cachDictionary);
        }

        void AddKv(string name, object value) {
            // The first value stored under a name wins; later ones are ignored and are not copied
            // to the shared dictionary. A name not yet seen here overwrites any entry the shared
            // dictionary already holds.
            if (this._valueDictionary.ContainsKey(name)) {
                
            }
            else
            {
                this._valueDictionary[name] = value;
                if (this._cachDictionary != null) {
                    this._cachDictionary[name] = value;
                }
            }
        }

        void BuildCache(GcCatalog gcCatalog, IDictionary<string, object> cachDictionary) {
            // The shared dictionary must be assigned before collecting, because AddKv writes
            // through to it.
            this._cachDictionary = cachDictionary;
            this._valueDictionary = new Dictionary<string, object>();
            this.CollectCatalogValues(gcCatalog);

        }

        /// <summary>
        /// Looks only in this finder's own values, never in the shared dictionary.
        /// </summary>
        public bool FindValue(string name, out object value)
        {
            if (this._valueDictionary.ContainsKey(name))
            {
                value = this._valueDictionary[name];
                return true;
            }
            else
            {
                value = null;
                return false;
            }
        }

        public void Dispose()
        {
            if (this._valueDictionary != null)
            {
                this._valueDictionary.Clear();
                this._valueDictionary = null;
            }

            if (this._cachDictionary != null)
            {
                this._cachDictionary.Clear();
                this._cachDictionary = null;
            }
        }

        
        void CollectCatalogValues(GcCatalog catalog)
        {
            if (catalog == null)
            {
                return;
            }

            try
            {
                Type type = catalog.GetType();
                // Covers public instance properties, inherited ones included. Properties of other
                // types, such as strings or integers, are skipped below unless they are
                // DefItemData or GlbItemData.
                PropertyInfo[] propertyInfos = type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty);

                foreach (PropertyInfo propertyInfo in propertyInfos)
                {
                    if (propertyInfo.CanRead)
                    {
                        string strPropName = propertyInfo.Name;

                        object value = propertyInfo.GetValue(catalog, null);

                        if (value is double)
                        {
                            double dchkValue = (double)value;
                            double d1 = double.NegativeInfinity;
                            // The double is formatted as text and parsed back; if parsing fails,
                            // the key gets 0.
                            if (double.TryParse(dchkValue.ToString(), out d1) == false)
                            {
                                dchkValue = 0;
                            }
                            else
                            {
                                dchkValue = d1;

                            }

                            this.AddKv(strPropName, dchkValue);
                        }
                        else if (value != null && value.GetType().IsEnum)
                        {
                            this.AddKv(strPropName, value);
                        }
                        else if (value is DateTime)
                        {

                            this.AddKv(strPropName, value);
                        }
                        else
                        {
                            if (strPropName == "DefItemData")
                            {
                                // Expanded only when DefItemData is both a GcCatalog and a
                                // DefineItemInfo. With Bh "A1" the keys are "A1.ZBSL", "A1.RGF"
                                // and so on; the RGF key takes the rgf member.
                                GcCatalog itemCatalog = catalog.DefItemData as GcCatalog;
                                if (itemCatalog != null)
                                {
                                    DefineItemInfo defInfo = catalog.DefItemData as DefineItemInfo;
                                    if (defInfo != null)
                                    {
                                        this.AddKv(defInfo.Bh + ".ZBSL", itemCatalog.ZBSL);
                                        this.AddKv(defInfo.Bh + ".RGF", itemCatalog.rgf);
                                        this.AddKv(defInfo.Bh + ".CLF", itemCatalog.CLF);
                                        this.AddKv(defInfo.Bh + ".JXF", itemCatalog.JXF);
                                        this.AddKv(defInfo.Bh + ".ZCF", itemCatalog.ZCF);
                                        this.AddKv(defInfo.Bh + ".GLF", itemCatalog.GLF);

                                        this.AddKv(defInfo.Bh + ".ZJJ", itemCatalog.ZJJ);
                                        this.AddKv(defInfo.Bh + ".CPDJ", itemCatalog.CPDJ);
                                        this.AddKv(defInfo.Bh + ".ZZCPDJ", itemCatalog.ZZCPDJ);
                                        this.AddKv(defInfo.Bh + ".ZHJ", itemCatalog.ZHJ);
                                        this.AddKv(defInfo.Bh + ".XB", itemCatalog.XB);
                                        this.AddKv(defInfo.Bh + ".JEBHS", itemCatalog.JEBHS);
                                        this.AddKv(defInfo.Bh + ".SJ", itemCatalog.SJ);
                                        this.AddKv(defInfo.Bh + ".ZZJSF", itemCatalog.ZZJSF);
                                        this.AddKv(defInfo.Bh + ".SES", itemCatalog.SES);

                                    }
                                }
                            }
                            else if (strPropName == "GlbItemData")
                            {
                                GcCatalog itemCatalog = catalog.GlbItemData as GcCatalog;
                                if (itemCatalog != null)
                                {
                                    // The prefix comes from DefItemData's Bh, not GlbItemData's.
                                    // With definition Bh "A1" and global Bh "B2", the key is
                                    // "全局路径_A1._B2.ZBSL". Nothing is added when DefItemData is not
                                    // a DefineItemInfo.
                                    DefineItemInfo defInfo = catalog.DefItemData as DefineItemInfo;
                                    if (defInfo != null)
                                    {
                                        this.AddKv("全局路径_" + string.Format("{0}._{1}", defInfo.Bh, itemCatalog.Bh) + ".ZBSL", itemCatalog.ZBSL);
                                    }
                                }
                            }
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                // An exception from any property getter ends collection. Keys gathered before it
                // remain, and the exception is handed to CxUtils.ErrorProcess.
                CxUtils.ErrorProcess(ex, true);
            }
        }
    }

}
