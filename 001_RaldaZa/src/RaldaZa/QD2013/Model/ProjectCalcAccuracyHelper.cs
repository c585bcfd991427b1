/*
 * Keeps the precision setting in force for the open project in static fields and serves it to the
 * rest of the program. Beside it sits a default setting, built once by
 * AccuracySettingLocal.SetDefault when the type initializes. The current setting is loaded lazily
 * from the data file given by GlobalConfig.GetFwjxJjdb or replaced by a document's own setting in
 * LoadDocument. When it is empty it falls back to the default instance itself, so several methods
 * compare it by reference with the default before editing it. BeforeTfAdjust and AfterTfAdjust
 * must be called as a pair around a price adjustment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using RaldaZa.QD2013.Model.工程精度;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using RaldaZa.QD2013.Utility;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 项目精度
    /// </summary>
    public static class ProjectCalcAccuracyHelper
    {
        #region Fields

        /// <summary>
        /// 创建调价前保存之前
        /// </summary>
        private static int TempAcc { get; set; }
        
        /// <summary>
        /// 精度设置缓存
        /// </summary>
        private static AccuracySetting _accuracySetting;

        /// <summary>
        /// 默认精度设置
        /// </summary>
        private static readonly AccuracySetting _defaultSetting;

        #endregion

        #region Constructors

        /// <summary>
        /// 构造函数
        /// </summary>
        static ProjectCalcAccuracyHelper()
        {
            _defaultSetting = AccuracySettingLocal.SetDefault();
        }

        #endregion

        #region Public

        #region Get

        /// <summary>
        /// 获取精度设置
        /// </summary>
        /// <param name="isOldVer"></param>
        /// <returns></returns>
        private static AccuracySetting GetAccuracySetting(bool isOldVer)
        {
            // Every call in this class passes false.
            if (isOldVer)
                return _defaultSetting;
            // The file is read only while no current setting is held, so once any setting has been
            // assigned it is not read again.
            if (_accuracySetting == null)
            {
                _accuracySetting = new AccuracySetting();
                _accuracySetting.LoadFromConfig(GlobalConfig.GetFwjxJjdb());
            }

            // An empty current setting is swapped for the default instance itself, not a copy.
            // After a failed load or CloseDocument, the current and default settings are the same
            // object until the setter assigns another.
            if (_accuracySetting.IsEmpty())
                _accuracySetting = _defaultSetting;

            return _accuracySetting;
        }

        #endregion

        #region Load && Save

        /// <summary>
        /// 重新设置缓存
        /// </summary>
        public static void ResetAche()
        {
            var data = GetAccuracySetting(false);
            if (data != null)
            {
                data.ResetAche();
                if (_accuracySetting != null)
                    _accuracySetting.ResetAche();
            }
        }
        
        /// <summary>
        /// 加载到主控文档
        /// </summary>
        /// <param name="doc"></param>
        public static void LoadDocument(Document doc)
        {
            if (doc != null && doc.AccuracySetting != null)
            {
                // A document setting with entries becomes the current setting by reference, so
                // edits made through this class change the document's own object.
                if (doc.AccuracySetting.AccuracyGroups.Count > 0 || 
                    doc.AccuracySetting.AccuracyModels.Count > 0)
                {
                    AccuracySetting = doc.AccuracySetting;
                }
                else
                {
                    // Otherwise the default is used and the document is marked for saving; a null
                    // doc just switches to the default.
                    AccuracySetting = _defaultSetting;
                    doc.NeedSave = true;
                }
            }
            else
            {
                AccuracySetting = _defaultSetting;
                if (doc != null)
                    doc.NeedSave = true;
            }
        }

        /// <summary>
        /// 根据默认值重置
        /// </summary>
        /// <param name="doc"></param>
        public static void ReSetDocumentByDefault(Document doc)
        {
            // Switches the current setting to the default before the document receives the result
            // of CopySelfForSave, so the current setting is the default, not the document's new
            // object.
            LoadDocument(null);

            if (doc != null)
            {
                doc.AccuracySetting = _defaultSetting.CopySelfForSave(doc, true);
                doc.NeedSave = true;
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public static void CloseDocument()
        {
            // The default is never cleared here. When the current setting is a document's own
            // object, Clear empties that document's lists as well, and the next read of
            // AccuracySetting finds it empty and falls back to the default.
            if (AccuracySetting == null || ReferenceEquals(AccuracySetting, _defaultSetting))
                return;
            AccuracySetting.Clear();
        }

        /// <summary>
        /// 保存到主控文档
        /// </summary>
        /// <param name="doc"></param>
        public static void SaveDocAccuracy(Document doc)
        {
            if (doc != null && doc.AccuracySetting != null)
            {
                if (AccuracySetting.IsEmpty())
                    doc.AccuracySetting.Union(_defaultSetting);
                else
                    doc.AccuracySetting.Union(AccuracySetting);
            }
        }
        #endregion

        #region Update && Set

        /// <summary>
        /// 精度设置
        /// </summary>
        /// <value></value>
        public static AccuracySetting AccuracySetting
        {
            get { return GetAccuracySetting(false); }
            set { _accuracySetting = value; }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="groupName"></param>
        /// <param name="fieldName"></param>
        /// <param name="elementType"></param>
        /// <param name="value"></param>
        public static void UpdateAccuracy(string groupName, string fieldName, string elementType, int value)
        {
            var set = GetAccuracySetting(false);
            if (set == null)
                return;

            var groups = set.AccuracyGroups;
            // A group matches only when GroupName, FieldName and ElementType all agree; an
            // existing match is changed in place.
            var group = groups.FirstOrDefault(x => x.GroupName == groupName && x.FieldName == fieldName && x.ElementType == elementType);
            if (group != null)
            {
                group.Rule.Value = value;
            }
            else
            {
                var defgroups = _defaultSetting.AccuracyGroups;
                var defgroup = defgroups.FirstOrDefault(x => x.GroupName == groupName && x.FieldName == fieldName && x.ElementType == elementType);
                // No override is added for a triple the default lacks, or when value equals the
                // default's: with a default of 2, setting 2 adds nothing and setting 3 adds a
                // group holding 3. If the key cache of set was already built,
                // GetAccuracyGroupByKey sees the new group only after ResetAche.
                if (defgroup == null)
                    return;
                if (defgroup.Rule.Value == value)
                    return;
                group = new AccuracyGroup(set);
                group.GroupName = defgroup.GroupName;
                group.FieldName = defgroup.FieldName;
                group.ElementType = defgroup.ElementType;
                groups.Add(group);
                group.Rule.Value = value;
            }
        }

        /// <summary>
        /// 重新设置统一精度
        /// </summary>
        /// <returns></returns>
        public static bool ReSetUnifiedAccuracy()
        {
            var set = GetAccuracySetting(false);
            if (set == null)
                return true;

            // Nothing is reset while the current setting is the default instance, since clearing
            // its models would also empty the list being copied from.
            if (ReferenceEquals(set, _defaultSetting))
                return true;

            var models = set.AccuracyModels;
            models.Clear();

            var defmodels = _defaultSetting.AccuracyModels;
            foreach (var item in defmodels)
                models.Add(item.CopySelfForSave());

            return true;
        }

        /// <summary>
        /// 重新设置
        /// </summary>
        /// <param name="groupName"></param>
        /// <param name="fieldName"></param>
        /// <param name="elementType"></param>
        /// <returns></returns>
        public static bool ReSetAccuracy(string groupName, string fieldName, string elementType)
        {
            var set = GetAccuracySetting(false);
            if (set == null)
                return true;

            // The default instance is left untouched. Otherwise only the first group matching all
            // three names is removed, and the result is true in every case.
            if (ReferenceEquals(set, _defaultSetting))
                return true;

            var groups = set.AccuracyGroups;
            var group = groups.FirstOrDefault(x => x.GroupName == groupName && x.FieldName == fieldName && x.ElementType == elementType);
            if (group != null)
            {
                groups.Remove(group);
            }

            return true;
        }

        /// <summary>
        /// 修改精度设置的使用模式
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool UpdateUseMode(string key, string value)
        {
            // Use modes are read and written only on the default setting, looked up by ElementType
            // key; an unknown key gives false here and null in GetUseMode.
            AccuracyGroup accuracyGroup = _defaultSetting.GetAccuracyGroupByKey(key);
            if (accuracyGroup == null)
            {
                return false;
            }

            accuracyGroup.LoadType = value;
            return true;
        }

        /// <summary>
        /// 获取精度设置的使用模式
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetUseMode(string key)
        {
            AccuracyGroup accuracyGroup = _defaultSetting.GetAccuracyGroupByKey(key);
            if (accuracyGroup == null)
                return null;
            return accuracyGroup.LoadType;
        }

        /// <summary>
        /// 获取统一精度，如果没有可为NULL
        /// </summary>
        /// <param name="typeName"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public static int? GetUnifiedValue(string typeName, string fieldName)
        {
            var set = GetAccuracySetting(false);
            if (set == null)
                return null;

            var models = set.AccuracyModels;
            // The first model with this FieldName and TypeName wins; if there is none, the result
            // is null rather than a number.
            var model = models.FirstOrDefault(x => x.FieldName == fieldName && x.TypeName == typeName);
            if (model != null)
            {
                return model.AccuracyValue;
            }

            return null;
        }

        /// <summary>
        /// 获取费用代码精度，如果没有可为NULL
        /// </summary>
        /// <param name="typeName"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public static int? GetDwValue(string typeName, string fieldName, string dw)
        {
            var set = GetAccuracySetting(false);
            if (set == null)
                return null;

            var models = set.AccuracyModels;
            // Works like GetUnifiedValue, but the model's Dw must also equal dw.
            var model = models.FirstOrDefault(x => x.FieldName == fieldName && x.TypeName == typeName && x.Dw == dw);
            if (model != null)
            {
                return model.AccuracyValue;
            }

            return null;
        }

        /// <summary>
        /// 获取费用代码精度，如果没有可为NULL
        /// </summary>
        /// <param name="typeName"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public static int? GetBhValue(string typeName, string fieldName, Func<string, bool> func)
        {
            var set = GetAccuracySetting(false);
            if (set == null)
                return null;

            var models = set.AccuracyModels;
            // Uses the first model of this FieldName and TypeName whose Bh satisfies func.
            var model = models.FirstOrDefault(x => x.FieldName == fieldName && x.TypeName == typeName && func(x.Bh));
            if (model != null)
            {
                return model.AccuracyValue;
            }
            return null;
        }
        #endregion

        #region Util

        /// <summary>
        /// 获取元素精度
        /// </summary>
        /// <param name="elementType"></param>
        /// <param name="fieldName"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static int GetElementAccuracy(string elementType, string fieldName, int defaultValue = 0)
        {
            var set = GetAccuracySetting(false);
            // The key is elementType and fieldName joined by a dot, so 组价文件 and 综合单价 give
            // 组价文件.综合单价. It is matched against group ElementType, and no matching group gives
            // defaultValue.
            var group = set.GetAccuracyGroupByKey(string.Format("{0}.{1}", elementType, fieldName));
            return group == null ? defaultValue : group.Rule.Value;
        }

        /// <summary>
        /// 获取元素精度
        /// </summary>
        /// <param name="element"></param>
        /// <param name="fieldName"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static int GetElementAccuracy(Element element, string fieldName, int defaultValue = 0)
        {
            var set = GetAccuracySetting(false);
            // Does the same lookup, with the element's group name from GetAccuracyGroupName as the
            // first part of the key.
            var group = set.GetAccuracyGroupByKey(string.Format("{0}.{1}", element.GetAccuracyGroupName(), fieldName));
            return group == null ? defaultValue : group.Rule.Value;
        }

        #endregion

        /// <summary>
        /// 调价前设置精度
        /// </summary>
        public static void BeforeTfAdjust()
        {
            // Saves the current 组价文件.综合单价 precision, or 2 when no such group exists, then sets it
            // to 4 for the adjustment. Calls must not nest: a second call before AfterTfAdjust
            // would save 4 as the value to restore.
            TempAcc = GetElementAccuracy("组价文件", "综合单价", 2);
            var data = GetAccuracySetting(false);
            var group = data.GetAccuracyGroupByKey("组价文件.综合单价");
            if (group == null)
                return;
            group.Rule.Value = 4;
        }

        /// <summary>
        /// 调价后恢复精度
        /// </summary>
        public static void AfterTfAdjust()
        {
            var data = GetAccuracySetting(false);
            var group = data.GetAccuracyGroupByKey("组价文件.综合单价");
            if (group == null)
                return;
            // Puts back the value BeforeTfAdjust saved in TempAcc; with no such group, nothing
            // changes.
            group.Rule.Value = TempAcc;
        }

        public static void SaveTfAdjust(Document document)
        {
            // Saves the document's own setting object, which is the current setting only if
            // LoadDocument took it by reference.
            document.AccuracySetting.Save();
        }

        #endregion
    }
}
