/*
 * Declares grouping and program-name constants, builds six file types with their flags, extensions
 * and dialog filters, and loads their files. The static constructor of CxzjFileTypes creates each
 * type once, and both FileTypes and GetExpansionInstances hand out those same six instances in the
 * same order. XmlJjFileType.OnLoad opens the stream as a package part and attaches sub-parts
 * looked up by key. For any program or market-info part the lookups did not supply, it reads the
 * stream itself. Qd08FileType.OnLoad rewinds the stream and passes it to the loader of the same
 * name in GcFindEngine.
 */
using System;
using RaldaZa.Framework.UnitLinkers;
using CxxjDbLibrary;
using RaldaZa.Framework.Con_Config;
using RaldaZa.Framework.GcFindEngine;
using RaldaZa.Framework.IO.System;
using RaldaZa.Framework.ModalMessage;
using RaldaZa.Framework.Cx.Config;
using RaldaZa.Framework.Common;

namespace RaldaZa.Framework.Common
{
    public sealed class CustomConst
    {
        public const int aitFBCSLX = 0;//按分部措施类型
        public const int aitDIRID = 1;//按目录编号
        public const int aitAll = 2;//按单位工程

        /// <summary>
        /// The default grouping is the first option, whose value is 0.
        /// </summary>
        public const int aitDefault = aitFBCSLX;

        public const string cFl_ZHDJ_Name = "综合单价";
        public const string cFl_CSZJCX_Name = "措施造价程序";
        public const string cFl_QTZJCX_Name = "其它造价程序";
        public const string cFl_ZJHZ_Name = "造价汇总程序";
        public const string cFl_Hzx_Name = "汇总项";

        public const int cHjLx = 987;
    }

    public class CxzjFileTypes : IExpansionFactory<FileType>
    {
        private static readonly FileType Cxzj;
        private static readonly FileType CxTb;
        private static readonly FileType FjDz;
        private static readonly FileType Qd08;

        private static readonly FileType CxGc;
        private static readonly FileType CxGcMb;

        public static readonly FileType[] FileTypes;

        /// <summary>
        /// A new array is built on each call, so a caller may change it without touching FileTypes;
        /// the elements are still the shared instances.
        /// </summary>
        public FileType[] GetExpansionInstances()
        {
            return new FileType[]
            {
                Cxzj,
                CxTb,
                FjDz,
                Qd08,
                CxGc,
                CxGcMb,
            };
        }
        /// <summary>
        /// The body is empty, but a static member call makes the runtime run the static constructor
        /// first, so the six types exist once Init returns.
        /// </summary>
        public static void Init()
        {
            return;
        }

        /// <summary>
        /// Runs once, before the class is first used. Only Cxzj is MbhDzhCompsatible, Cxzj and FjDz
        /// are BkhzsjwjCompatible, and Qd08 can only be loaded and viewed.
        /// </summary>
        static CxzjFileTypes()
        {
            // Cxzj alone turns on both allowSetDefault and zbkzjCacheFileRead; CxTb and FjDz keep
            // the false defaults.
            Cxzj = new XmlJjFileType("晨曦计价2010(07定额)文件",
                FileTypeFlags.CanLoad | FileTypeFlags.CanSave | FileTypeFlags.CanView | FileTypeFlags.ForDownload | FileTypeFlags.CanCreate | FileTypeFlags.BkhzsjwjCompatible | FileTypeFlags.MbhDzhCompsatible,
                new string[] { ".cxzj", ".cxzjmb" },
                "晨曦计价2010(07定额)文件(*.cxzj)|*.cxzj|晨曦计价2010(07定额)模板文件(*.cxzjmb)|*.cxzjmb")
            { allowSetDefault = true, zbkzjCacheFileRead = true };
            CxTb = new XmlJjFileType("晨曦计价表格(07定额)文件",
                FileTypeFlags.CanLoad | FileTypeFlags.CanSave | FileTypeFlags.CanView | FileTypeFlags.ForDownload | FileTypeFlags.CanCreate,
                new string[] { ".cxtb", ".cxtbmb" },
                "晨曦计价表格(07定额)文件(*.cxtb)|*.cxtb|晨曦计价表格(07定额)模板文件(*.cxtbmb)|*.cxtbmb");
            FjDz = new XmlJjFileType("晨曦计价定额文件",
                FileTypeFlags.CanLoad | FileTypeFlags.CanSave | FileTypeFlags.CanView | FileTypeFlags.ForDownload | FileTypeFlags.CanCreate | FileTypeFlags.BkhzsjwjCompatible,
                new string[] { ".cxfj", ".czdz" },
                "晨曦计价(07定额)附加定额文件(*.cxfj)|*.cxfj");
            Qd08 = new Qd08FileType("清单计价08文件",
                FileTypeFlags.CanLoad | FileTypeFlags.CanView,
                new string[] { ".qd08" },
                "08版清单计价文件(*.qd08)|*.qd08");

            // CxGc is an ExPropertyFileType whose FactoryObject is a CxGcXmlFileType.
            CxGc = new ExPropertyFileType("晨曦造价工程文件",
                FileTypeFlags.CanLoad | FileTypeFlags.CanSave | FileTypeFlags.CanView | FileTypeFlags.ForDownload | FileTypeFlags.CanCreate,
                new string[] { ".cxgc" },
                "晨曦造价工程文件(*.cxgc)|*.cxgc")
                { FactoryObject = new CxGcXmlFileType() };
            CxGcMb = new XmlJjFileType("晨曦造价工程模板文件",
                FileTypeFlags.CanLoad | FileTypeFlags.CanSave | FileTypeFlags.CanView | FileTypeFlags.ForDownload | FileTypeFlags.CanCreate,
                new string[] { ".cxgcmb" },
                "晨曦造价工程模板文件(*.cxgcmb)|*.cxgcmb")
            { allowSetDefault = false, zbkzjCacheFileRead = false };
            // Same six instances, in the same order that GetExpansionInstances uses.
            FileTypes = new FileType[] { Cxzj, CxTb, FjDz, Qd08, CxGc, CxGcMb };
        }

    }


    /// <summary>
    /// 晨曦计价2010(Xml文件类型,包含定额工料机读取、取费程序文件加载、市场信息文件加载)
    /// </summary>
    public class XmlJjFileType : FileType
    {
        bool _allowSetDefault;
        /// <summary>
        /// 为(true)允许保存到应用程序默认目录，为(false)不允许保存到应用程序默认目录
        /// </summary>
        public bool allowSetDefault
        {
            get { return _allowSetDefault; }
            set { _allowSetDefault = value; }
        }

        /// <summary>
        /// Backing value for zbkzjCacheFileRead; OnLoad reads it to choose read mode 1 instead of 0
        /// when it parses the stream itself.
        /// </summary>
        private bool _zbkzjCacheFileRead { get; set; }

        /// <summary>
        /// 是否读取ZBKZJCache.js文件
        /// </summary>
        public bool zbkzjCacheFileRead
        {
            get { return _zbkzjCacheFileRead; }
            set { _zbkzjCacheFileRead = value; }
        }

        public XmlJjFileType(string name, FileTypeFlags flags, string[] extensions, string filter)
            : base(name, flags, extensions, filter)
        { 
        }
        /// <summary>
        /// The input must be seekable, since Position is set back to 0 around each fallback read.
        /// Returns null when a fallback read fails; otherwise returns a GcTreeMainInfo built from
        /// the file name.
        /// </summary>
        protected override object OnLoad(System.IO.Stream input, OpenFileParams param)
        {
            string file = string.IsNullOrEmpty(param.FileName) ? "" : param.FileName;
            // The global is set before any reading, so it holds the name even when the load later
            // returns null; a missing name is stored as an empty string.
            CxGlobalVariable.currentFile = file;

            // These flags are set when a lookup below supplies the part, and each one skips the
            // matching fallback read.
            bool qfcxfileLoaded = false;
            bool scxxfileLoaded = false;

            Uri archiveUri = new Uri("http://www.pricing-archive.example/");

            //加载金坛定额工料机价格信息
            if (FileType.DivExFileName(ref file) == ".cxzj") archiveUri = new Uri("http://www.pricing-archive.example/jt");

            // The main part's URI, set from the archive URI, forms the suffix of every lookup key
            // below.
            PackagePart mainpart = MainPackage.CreatePartByContentType(input, false, archiveUri);

            mainpart.Load();

            byte[] bts;
            // Each key is a prefix plus the main part URI. The if is the body of the using, so the
            // lookup object is disposed right after its data, if any, is attached as a named part.
            // The dgljj part has no fallback.
            using (Zb readDgljj = App.君临天下.获取最优先("dgljj-" + mainpart.Uri.ToString()))
            if(readDgljj.获取数据到流(out bts))
            mainpart.Part("dgljj", MainPackage.CreatePartByContentType(bts, false, mainpart.Uri));

            //加载造价程序文件
            using (Zb readQfcxfile = App.君临天下.获取最优先("qfcxfile-" + mainpart.Uri.ToString()))
            if(readQfcxfile.获取数据到流(out bts))
            {
                mainpart.Part("qfcxfile",MainPackage.CreatePartByContentType(bts, false, mainpart.Uri));
                qfcxfileLoaded = true;
            }

            //加载市场信息
            using (Zb readScxxfile = App.君临天下.获取最优先("scxxfile-" + mainpart.Uri.ToString()))
            if(readScxxfile.获取数据到流(out bts))
            {
                mainpart.Part("scxxfile", MainPackage.CreatePartByContentType(bts, false, mainpart.Uri));
                scxxfileLoaded = true;
            }

            // Fallback when no qfcxfile part was found. The stream is rewound so the reader starts
            // at byte 0 whatever earlier steps consumed, and a failed read returns null before
            // market info is tried.
            if (!qfcxfileLoaded)
            {
                FileReadWrite fileR = new FileReadWrite();
                input.Position = 0;
                if (_zbkzjCacheFileRead)
                {
                    if (!fileR.用流读取(input, 1))
                        return null;
                }
                else
                {
                    if (!fileR.用流读取(input, 0))
                        return null;
                }
                // The hint shows only when the main form's flag is on; the load continues either
                // way.
                if (CxUI_MainForm.appForm.bHintNewGczj)
                {
                    MessageBox.Show(CxGlobalVariable.CstrMsg_缺少取费程序, xxts.xxtsSingle);
                }
                // Buffer slot 1 is updated in place through ref before its text is stored
                // globally.
                CxGlobalFunc.UpdateAccProgram(ref fileR.CJDataBuffer[1]);
                
                CxGlobalVariable.AccProgramData = fileR.CJDataBuffer[1].ToString();
                // Rewound again so later reads see the stream from the start.
                input.Position = 0;
            }

            // The same fallback for market info, using read mode 2 and buffer slot 2; the titles
            // parsed from it become prcGCNames.
            if (!scxxfileLoaded)
            {
                FileReadWrite fileR = new FileReadWrite();
                input.Position = 0;
                if (!fileR.用流读取(input, 2))
                    return null;
                if (CxUI_MainForm.appForm.bHintNewScxx)
                {
                    MessageBox.Show(CxGlobalVariable.CstrMsg_缺少市场信息, xxts.xxtsSingle);
                }
                CxGlobalVariable.prcGCNames = GclAgent.GetInfoTitleArray(fileR.CJDataBuffer[2].ToString());
                input.Position = 0;
            }
            GcTreeMainInfo gctMaiInfo = new GcTreeMainInfo(file);

            return gctMaiInfo;
        }
    }

    /// <summary>
    /// 清单08文件类型
    /// </summary>
    public class Qd08FileType : FileType
    {
        public Qd08FileType(string name, FileTypeFlags flags, string[] extensions, string filter)
            : base(name, flags, extensions, filter)
        {
        }

        /// <summary>
        /// The stream is rewound, then passed to the GcFindEngine loader. That loader is named in
        /// full because it has the same name as this class. It closes the stream and returns a
        /// ZjGc.
        /// </summary>
        protected override object OnLoad(System.IO.Stream input, OpenFileParams param)
        {
            input.Position = 0;
            return new RaldaZa.Framework.GcFindEngine.Qd08FileType().Load(input);
        }
    }

}
