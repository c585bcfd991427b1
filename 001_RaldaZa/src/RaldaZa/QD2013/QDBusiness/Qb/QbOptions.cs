/*
 * Holds the settings that Evaluate turns into command-line switches for the external program.
 * Fields start with their defaults: use rate on, report type "xm8", empty snapshot path and every
 * other flag off.
 */
namespace RaldaZa.QD2013.QDBusiness.Qb
{
    public class QbOptions
    {
        private bool exportLocateInfo;
        private bool isDoTbReport;
        private string kzjFilePath = "";
        private bool useRate = true;
        private bool documentAqwmsgfOptionLock;
        private bool jjyjLockAqwmsgf;
        private string kzj = "";
        private string mbj = "";
        private decimal bkjzf;
        private string bbType = "xm8";
        private bool ignoreXmtzControlChars;
        private bool hiddenFX;

        /// <summary>
        /// When true, Evaluate adds /duikuang. Evaluate also forces this on after exporting a
        /// snapshot set.
        /// </summary>
        public bool ExportLocateInfo
        {
            get
            {
                return exportLocateInfo;
            }
            set
            {
                exportLocateInfo = value;
            }
        }

        /// <summary>
        /// When true, Evaluate adds /do-tb.
        /// </summary>
        public bool IsDoTbReport
        {
            get
            {
                return isDoTbReport;
            }
            set
            {
                isDoTbReport = value;
            }
        }

        /// <summary>
        /// When it is not blank, Evaluate passes the path, made relative to the workspace file, as
        /// /reput-kzj-path. Evaluate overwrites it with the selected snapshot file after an export.
        /// </summary>
        public string KZJFilePath
        {
            get
            {
                return kzjFilePath;
            }
            set
            {
                kzjFilePath = value;
            }
        }

        //! 计算文件时使用费率
        public bool UseRate
        {
            get
            {
                return useRate;
            }
            set
            {
                useRate = value;
            }
        }

        //! 取费基数没有时锁定
        public bool DocumentAqwmsgfOptionLock
        {
            get
            {
                return documentAqwmsgfOptionLock;
            }
            set
            {
                documentAqwmsgfOptionLock = value;
            }
        }

        //! 家具用具锁定安全文明施工费
        public bool JjyjLockAqwmsgf
        {
            get
            {
                return jjyjLockAqwmsgf;
            }
            set
            {
                jjyjLockAqwmsgf = value;
            }
        }

        public string Kzj
        {
            get
            {
                return kzj;
            }
            set
            {
                kzj = value;
            }
        }

        public string Mbj
        {
            get
            {
                return mbj;
            }
            set
            {
                mbj = value;
            }
        }

        public decimal Bkjzf
        {
            get
            {
                return bkjzf;
            }
            set
            {
                bkjzf = value;
            }
        }

        /// <summary>
        /// "bkh" adds /bkh and "xm8", the default, adds /xm8. Any other value adds no report
        /// switch.
        /// </summary>
        public string BBType
        {
            get
            {
                return bbType;
            }
            set
            {
                bbType = value;
            }
        }

        /// <summary>
        /// When true, Evaluate adds /N.
        /// </summary>
        public bool IgnoreXmtzControlChars
        {
            get
            {
                return ignoreXmtzControlChars;
            }
            set
            {
                ignoreXmtzControlChars = value;
            }
        }

        /// <summary>
        /// When true, Evaluate adds /hiddenfx.
        /// </summary>
        public bool HiddenFX
        {
            get
            {
                return hiddenFX;
            }
            set
            {
                hiddenFX = value;
            }
        }
    }
}
