/*
 * Defines a document error that its check never reports, so its repair runs only when Operation is
 * called directly. GetParams sets IsExe from the NetCurrentSet setting. Operation then reads IsExe
 * to decide whether matching items are only found or also regenerated. Regeneration runs through a
 * QueueWork over a second list of the matches, with the ration cache set to load all rations for
 * the whole batch.
 */
namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    using RaldaZa;
    using RaldaZa.QD2013;
    using RaldaZa.QD2013.DataProcess;
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.QDBusiness;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;

    public class DeConversionError : DocumentError
    {
        private int _index;
        private bool _isExe;

        /// <summary>
        /// Returns null for any arg, so the check never creates this error.
        /// </summary>
        public static DeConversionError CheckAndCrate(CheckArg arg)
        {
            return null;
        }

        /// <summary>
        /// Collects selected ColType 1 items that have a Func and this Index. Returns false when
        /// none match, and true with no change when IsExe is false.
        /// </summary>
        public override bool Operation()
        {
            // Matches are gathered across every Dwgc before anything is changed, so the false
            // return for no match leaves the document as it was.
            List<XmItem> list = new List<XmItem>();
            foreach (Dwgc dwgc in base.Document.Dwgcs)
            {
                foreach (XmItem item in dwgc.XmItems)
                {
                    if (item.ColType != 1)
                    {
                        continue;
                    }
                    if (string.IsNullOrWhiteSpace(item.Func))
                    {
                        continue;
                    }
                    if (item.IsSelected == 0)
                    {
                        continue;
                    }
                    // The compared Index is this error's own property. For example, an error with
                    // Index 3 skips an item whose Index is 2.
                    if (item.Index != this.Index)
                    {
                        continue;
                    }
                    list.Add(item);
                }
            }
            if (list.Count == 0)
            {
                return false;
            }
            // When IsExe is false, as it is until GetParams finds NetCurrentSet set, finding a
            // match is enough to return true.
            if (!this.IsExe)
            {
                return true;
            }
            // QueueWork receives this second list, and the delegate walks it.
            List<XmItem> objects = new List<XmItem>();
            foreach (XmItem item2 in list)
            {
                objects.Add(item2);
            }
            QueueWork<List<XmItem>> work = new QueueWork<List<XmItem>>(delegate {
                // IsLoadAllRation is forced true for the whole batch and then set back to its
                // earlier value.
                bool isLoadAllRation = DeRationDataCache.IsLoadAllRation;
                DeRationDataCache.IsLoadAllRation = true;
                foreach (XmItem item in objects)
                {
                    item.XmChildren.ResetAllIndex();
                    // Each item gets its own GenProcessInfo: conversion, generation and Yc on,
                    // Mode 2, not current.
                    GenProcessInfo info = new GenProcessInfo();
                    info.IsInConv = true;
                    info.GenConvert = true;
                    info.GenYc = true;
                    info.Mode = 2;
                    info.CqglMode = 2;
                    info.IsCurrent = false;
                    // Fcgl 1 or 2 picks CqglMode; any other value keeps the default of 2.
                    if (item.Info.Fcgl == 1)
                    {
                        info.CqglMode = 1;
                    }
                    else if (item.Info.Fcgl == 2)
                    {
                        info.CqglMode = 2;
                    }
                    GenProcessInfo tInfo = info;
                    EzCalProcess pEzCalProcess=new RaldaZa.QD2013.Convert.EzCalProcess();
                    // The Tzqd update runs before ExecuteProduceProcess, and each item is
                    // committed separately.
                    pEzCalProcess.UpdateXmRationTzqd(new List<XmItem> {
                        item
                    });
                    item.XmChildren.ExecuteProduceProcess(tInfo);
                    // The commit sits inside the loop, so each item's changes are recorded before
                    // the next item starts.
                    base.Document.CommitRecollection();
                }
                DeRationDataCache.IsLoadAllRation = isLoadAllRation;
                return true;
            }, p => p);
            // Operation does not read the result of Process and returns true once it has been
            // called.
            work.Process(objects);
            return true;
        }

        /// <summary>
        /// IsExe simply tracks whether NetCurrentSet is configured.
        /// </summary>
        public override bool GetParams()
        {
            // A null, empty or whitespace-only setting counts as unset.
            if (string.IsNullOrWhiteSpace(CSettings.AddinSetting.NetCurrentSet))
            {
                this.IsExe = false;
                return false;
            }
            this.IsExe = true;
            return true;
        }

        public override void DefaultSet()
        {
        }

        public override void Check()
        {
        }

        /// <summary>
        /// Holds the value Operation's filter compares each item's Index against.
        /// </summary>
        public override int Index
        {
            get
            {
                return this._index;
            }
            set
            {
                this._index = value;
            }
        }

        /// <summary>
        /// Defaults to false. GetParams sets it, and Operation reads it to choose between only
        /// finding items and regenerating them.
        /// </summary>
        public bool IsExe
        {
            get
            {
                return this._isExe;
            }
            set
            {
                this._isExe = value;
            }
        }
    }
}
