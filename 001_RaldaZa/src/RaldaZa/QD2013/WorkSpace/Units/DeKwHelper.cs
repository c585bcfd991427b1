/*
 * Loads ration correction definitions and applies them to the current workspace document.
 * DekwHelper reads the mapping XML under the Config folder of the system data path into DekwFile,
 * Kwde and Kwhl objects. CheckDocument matches a chosen DekwFile against the document's rations by
 * name and number. It then copies resources from the line named by the correction's 清单 value onto
 * the line named by its 定额 value, recording each applied change as a DekwItem. DekwFile can also
 * rebuild its Kwde list from XML text held in SmWj.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Description;
using System.Windows.Forms;
using System.Xml.Linq;
using RaldaZa.Framework.Common;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.定额勘误;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.WorkSpace;
using RaldaZa.Framework;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.WorkSpace.Units
{
    public class DekwHelper
    {
        private List<DekwFile> _dekwFiles;

        public DekwHelper(IDocumentWorkspace curWorkspace)
        {
            CurWorkSpace = curWorkspace;
            // The correction files are read when the mapping file is there; else there are none.
            DekwFiles = System.IO.File.Exists(KwwjPath) ? null : new List<DekwFile>();
            if (DekwFiles == null)
                LoadConfigData();
        }

        public List<DekwFile> DekwFiles
        {
            get { return _dekwFiles; }
            set { _dekwFiles = value; }
        }

        private IDocumentWorkspace CurWorkSpace { get; set; }

        private string KwwjPath
        {
            get
            {
                // The path is rebuilt from the program settings on each access, so a changed
                // SystemDataPath takes effect on the next read.
                var kwwjpath = RaldaZa.QD2013.Utils.ProgramSetup.GetInstance().ContextSettingInfo.SystemDataPath + "\\Config";
                kwwjpath = kwwjpath + "\\DeKw\\定额勘误清单映射.xml";
                return kwwjpath;
            }
        }

        /// <summary>
        /// Reads each KWFILE under FXDKW2015 into a DekwFile, with one Kwde per KWDE and one Kwhl
        /// per KWHL beneath it. Tz read from the file replaces the constructor's default of true.
        /// Each KWFILE needs a KWDEList element and each KWDE a KWHLList element.
        /// </summary>
        private void LoadConfigData()
        {
            var fxdkw2015 = XElement.Load(KwwjPath).Element("FXDKW2015");
            var xElements = fxdkw2015.Elements("KWFILE").ToList();
            DekwFiles = new List<DekwFile>();

            xElements.ForEach(p =>
            {
                var kw = new DekwFile();
                kw.Id = p.IntElement("Id");
                kw.Mc = p.StringElement("Mc");
                kw.SmWj = p.StringElement("SmWj");
                kw.Bz = p.StringElement("Bz");
                var nodes = p.Element("KWDEList").Elements("KWDE");
                kw.Tz = p.BoolElement("Tz");
                nodes.ForEach(q =>
                {
                    var kwde = new Kwde();
                    kwde.BhFw = q.StringElement("BhFw");
                    kwde.Mc = q.StringElement("Mc");
                    kw.Kwdes.Add(kwde);

                    var hlNodes = q.Element("KWHLList").Elements("KWHL");
                    hlNodes.ForEach(h =>
                    {
                        var kwhl = new Kwhl();
                        kwhl.BhFw = h.StringElement("BhFw");
                        kwhl.Mc = h.StringElement("Mc");
                        kwhl.Zzhlbz = h.StringElement("Zzhlbz");
                        kwhl.Hlbz = h.StringElement("Hlbz");
                        kwhl.Qdz = h.StringElement("Qdz");
                        kwhl.Ddz = h.StringElement("Ddz");
                        kwhl.Wzlx = h.StringElement("Wzlx");
                        kwhl.Qddw = h.StringElement("Qddw");
                        kwhl.Dddw = h.StringElement("Dddw");
                        kwde.Kwhls.Add(kwhl);
                    });
                });
                DekwFiles.Add(kw);
            });


        }

        /// <summary>
        /// A correction is applied only when every lookup is unambiguous; zero or several matches
        /// skip it without notice.
        /// </summary>
        /// <summary>
        /// Every line of the project's rations.
        /// </summary>
        private List<HLItem> AllHLItemList
        {
            // The list is rebuilt from the document on every access, so each lookup in
            // CheckDocument sees resources already copied by earlier corrections.
            get { return NewDekwFile.GetRations(CurWorkSpace.Document).SelectMany(x => x.HLItems.Cast<HLItem>()).ToList(); }
        }

        /// <summary>
        /// Checks only top-level rations whose MC names a Kwde, together with their grandchildren
        /// (the children of child items) whose MC also names one; the children themselves are not
        /// matched. Kwde names must be unique in the file, because Single throws otherwise.
        /// </summary>
        public void CheckDocument(DekwFile dekwFile, List<DekwItem> dekwItems)
        {
            NewDekwFile.GetRations(CurWorkSpace.Document).ForEach(de =>
            {
                if (dekwFile.Kwdes.Any(x => x.Mc == de.MC))
                {
                    var xmItems = new List<XmItem>();
                    xmItems.Add(de);
                    de.XmItems.Cast<XmItem>().ToList().ForEach(p => p.XmItems.Cast<XmItem>().ToList().ForEach(q =>
                    {
                        if (dekwFile.Kwdes.Any(x => x.Mc == q.MC))
                        {
                            xmItems.Add(q);
                        }
                    }));

                    xmItems.ForEach(kw =>
                    {
                        kw.HLItems.Cast<HLItem>().ToList().ForEach(fxgc =>
                        {
                            // A line matches a Kwhl when that Kwhl has a number range equal to the
                            // item's BH and the same name as the line; exactly one Kwhl must
                            // match.
                            var kwDekwHl = dekwFile.Kwdes.Single(p => p.Mc == kw.MC).Kwhls.Where(h => h.BhFw.HasValue() && h.BhFw == kw.BH && h.Mc == fxgc.MC);
                            if (kwDekwHl.Count() == 1)
                            {
                                var dekw = kwDekwHl.Single();
                                // Source and target are looked up among all lines of the document
                                // by the 清单 value Qdz and the 定额 value Ddz. The target is sought
                                // only when Qdz is set, and each value must name exactly one line.
                                var ysHl = AllHLItemList.Where(h => h.MC == dekw.Qdz && (dekw.Ddz.IsEmptyString() ||!dekw.Ddz.IsEmptyString()));
                                if (ysHl.Count() == 1)
                                {
                                    var dhHl = AllHLItemList.Where(h => h.MC == dekw.Ddz && dekw.Qdz.HasValue());
                                    if (dhHl.Count() == 1)
                                    {
                                        // The target takes the source's resources and number. Its
                                        // machine lines (LB 机械) among BcpItems are then marked
                                        // XGBJ 1, and a null BcpItems counts as empty.
                                        dhHl.Single().CopyReSources(ysHl.Single(), ysHl.Single().BH);
                                        foreach (var jxFx in (dhHl.Single().BcpItems?.Cast<HLItem>() ?? Enumerable.Empty<HLItem>()).Where(h => h.LB == "机械"))
                                        {
                                            jxFx.XGBJ = "1";
                                        }
                                        // One DekwItem per applied change records the number
                                        // range, both values, the type and both units.
                                        dekwItems.Add(new DekwItem(dekw.BhFw, dekw.Qdz, dekw.Ddz){Type = dekw.Wzlx,QdUnit = dekw.Qddw, DdUnit = dekw.Dddw});
                                        
                                    }
                                }
                            }
                        });
                    });

                }
            });
        }
    }


    /// <summary>
    /// One correction file: its identity and notes, the raw XML text in SmWj, and the Kwde rules
    /// that CheckDocument applies.
    /// </summary>
    public class DekwFile
    {
        private int _id;
        private string _mc;
        private bool _tz;
        private string _pzWj;
        private string _smWj;
        private string _bz;
        private DateTime _fbSj;
        private bool _loadConfig;
        private List<Kwde> _kwdes;

        /// <summary>
        /// A new file defaults to Tz true and an empty Kwde list.
        /// </summary>
        public DekwFile()
        {
            Tz = true;
            Kwdes = new List<Kwde>();
        }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Mc
        {
            get { return _mc; }
            set { _mc = value; }
        }

        public bool Tz
        {
            get { return _tz; }
            set { _tz = value; }
        }

        public string PzWj
        {
            get { return _pzWj; }
            set { _pzWj = value; }
        }

        public string SmWj
        {
            get
            {
                return _smWj;
            }
            set { _smWj = value; }
        }

        public string Bz
        {
            get { return _bz; }
            set { _bz = value; }
        }

        public DateTime FbSj
        {
            get { return _fbSj; }
            set { _fbSj = value; }
        }

        private bool LoadConfig
        {
            get { return _loadConfig; }
            set { _loadConfig = value; }
        }

        /// <summary>
        /// Parses SmWj as XML text, not as a path, and replaces Kwdes with one Kwde per 定额 element
        /// of the root, each holding one Kwhl per 换量 child. LoadConfig is set only after that
        /// succeeds. Parse throws when SmWj is not well-formed XML.
        /// </summary>
        public void PrepareData()
        {
            var root = SmWj;
            var rs = XDocument.Parse(root, LoadOptions.None);
            var kws = new List<Kwde>();
            rs.Root.Elements("定额").ForEach(p =>
            {
                var kw = new Kwde();
                kw.BhFw = p.StringElement("定额编号范围");
                kw.Mc = p.StringElement("定额名称");
                p.Elements("换量").ForEach(h =>
                {
                    var hl = new Kwhl();
                    hl.BhFw = h.StringElement("定额编号范围");
                    hl.Mc = h.StringElement("换量名称");
                    hl.Zzhlbz = h.StringElement("作为换量拆分");
                    hl.Hlbz = h.StringElement("换量表名");
                    hl.Qdz = h.StringElement("勘误说明清单值");
                    hl.Ddz = h.StringElement("勘误说明定额值");
                    hl.Wzlx = h.StringElement("位置类型");
                    hl.Qddw = h.StringElement("勘误说明清单单位");
                    hl.Dddw = h.StringElement("勘误说明定额单位");
                    kw.Kwhls.Add(hl);
                }
                    );
                kws.Add(kw);
            });
            Kwdes = kws;
            LoadConfig = true;
        }

        public List<Kwde> Kwdes
        {
            get { return _kwdes; }
            set { _kwdes = value; }
        }
    }

    /// <summary>
    /// One ration entry of a correction: CheckDocument matches it by Mc, and the per-line rules sit
    /// in Kwhls, which starts empty.
    /// </summary>
    public class Kwde
    {
        private string _bhFw;
        private string _mc;
        private List<Kwhl> _kwhls;

        public Kwde()
        {
            Kwhls = new List<Kwhl>();
        }

        public string BhFw
        {
            get { return _bhFw; }
            set { _bhFw = value; }
        }

        public string Mc
        {
            get { return _mc; }
            set { _mc = value; }
        }

        public List<Kwhl> Kwhls
        {
            get { return _kwhls; }
            set { _kwhls = value; }
        }
    }
}
