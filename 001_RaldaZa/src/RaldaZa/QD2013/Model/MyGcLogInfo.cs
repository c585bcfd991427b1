/*
 * Holds the fingerprint of a machine and encryption lock, together with software and project
 * details, and a separate log of one operation: its name, file, start time and messages.
 * GenFromSys fills the record from the running system and the current lock login.
 * GenFromDzLogElement fills it from a DZLOGS XML element and marks it as imported when its
 * COMPONENTS, JmsInfo or VersionInfo part is absent. TrimInfo turns null strings into empty ones,
 * so later use need not test for null. A static flag shared by all instances records the import
 * state: parsing sets it to 1 when parts are missing, and LockImported and UnLockImported set it
 * to 1 and 0 by hand.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using RaldaZa.QD2013.Util;
using System.Net.NetworkInformation;
using System.Threading;
using RaldaZa.Framework.Extension;
namespace RaldaZa.QD2013.Model
{
    public class MyGcLogInfo
    {
        /// <summary>
        /// 固化时间
        /// </summary>
        public string 固化时间
        {
            get
            {
                return this.fixedTime;
            }
            set
            {
                this.fixedTime = value;
            }
        }
        /// <summary>
        /// CPU序列号
        /// </summary>
        public string CPU序列号
        {
            get
            {
                return this.cpuSerial;
            }
            set
            {
                this.cpuSerial = value;
            }
        }
        /// <summary>
        /// 内存序列号
        /// </summary>
        public string 内存序列号
        {

            get
            {
                return this.memorySerial;
            }
            set
            {
                this.memorySerial = value;
            }
        }
       /// <summary>
       /// 硬盘序列号
       /// </summary>
        public string 硬盘序列号
        {
            get
            {
                return this.diskSerial;
            }
            set
            {
                this.diskSerial = value;
            }
        }
        /// <summary>
        /// 网卡MAC地址
        /// </summary>
        public string 网卡MAC地址
        {
            get
            {
                return this.macAddress;
            }
            set
            {
                this.macAddress = value;
            }
        }
          /// <summary>
       /// IP地址
       /// </summary>
        public string IP地址
        {
            get
            {
                return this.ipAddress;
            }
            set
            {
                this.ipAddress = value;
            }
        }
        /// <summary>
        /// 加密锁序列号
        /// </summary>
        public string 加密锁序列号
        {
            get
            {
                return this.lockSerial;
            }
            set
            {
                this.lockSerial = value;
            }
        }
          /// <summary>
       /// 计价软件公司名称
       /// </summary>
        public string 计价软件公司名称
        {
            get
            {
                return this.companyName;
            }
            set
            {
                this.companyName = value;
            }
        }
        /// <summary>
        /// 计价软件版本号
        /// </summary>
        public string 计价软件版本号
        {
            get
            {
                return this.softwareVersion;
            }
            set
            {
                this.softwareVersion = value;
            }
        }
        /// <summary>
        /// 标段名称
        /// </summary>
        public string 标段名称
        {
            get
            {
                return this.sectionName;
            }
            set
            {
                this.sectionName = value;
            }
        }
        /// <summary>
        /// 投标人名称
        /// </summary>
        public string 投标人名称
        {
            get
            {
                return this.bidderName;
            }
            set
            {
                this.bidderName = value;
            }
        }
        /// <summary>
        /// 招标项目名称
        /// </summary>
        public string 招标项目名称
        {
            get
            {
                return this.projectName;
            }
            set
            {
                this.projectName = value;
            }
        }
        /// <summary>
        /// 加密锁使用人名称
        /// </summary>
        public string 加密锁使用人名称
        {
            get
            {
                return this.lockUserName;
            }
            set
            {
                this.lockUserName = value;
            }
        }
        /// <summary>
        /// 加密锁使用人代码
        /// </summary>
        public string 加密锁使用人代码
        {
            get
            {
                return this.lockUserCode;
            }
            set
            {
                this.lockUserCode = value;
            }
        }
        /// <summary>
        /// 加密锁软件功能
        /// </summary>
        public string 加密锁软件功能
        {
            get
            {
                return this.lockPackName;
            }
            set
            {
                this.lockPackName = value;
            }
        }
        /// <summary>
        /// 加密锁变更时间
        /// </summary>
        public string 加密锁变更时间
        {
            get
            {
                return this.lockChangeDate;
            }
            set
            {
                this.lockChangeDate = value;
            }
        }
        /// <summary>
        /// 是否从其它导入
        /// </summary>
        public bool 从其它导入
        {
            get
            {
                return this.isImported;
            }
            set
            {
                this.isImported = value;
            }
        }
        /// <summary>
        /// Trim内存所有数据
        /// </summary>
        public void TrimInfo()
        {
            // Only null values are replaced; existing text, including surrounding spaces, is kept.
            // 招标项目名称 is not in the list and can stay null, and 从其它导入 is untouched.
            this.CPU序列号 = (this.CPU序列号 ?? "");
            this.硬盘序列号 = (this.硬盘序列号 ?? "");
            this.内存序列号 = (this.内存序列号 ?? "");
            this.网卡MAC地址 = (this.网卡MAC地址 ?? "");
            this.IP地址 = (this.IP地址 ?? "");
            this.固化时间 = (this.固化时间 ?? "");
            this.加密锁序列号 = (this.加密锁序列号 ?? "");
            this.计价软件公司名称 = (this.计价软件公司名称 ?? "");
            this.计价软件版本号 = (this.计价软件版本号 ?? "");
            this.标段名称 = (this.标段名称 ?? "");
            this.投标人名称 = (this.投标人名称 ?? "");
            this.加密锁使用人名称 = (this.加密锁使用人名称 ?? "");
            this.加密锁使用人代码 = (this.加密锁使用人代码 ?? "");
            this.加密锁软件功能 = (this.加密锁软件功能 ?? "");
            this.加密锁变更时间 = (this.加密锁变更时间 ?? "");
        }
        /// <summary>
        /// 获取本系统的信息
        /// </summary>
        /// <returns></returns>
        public static MyGcLogInfo GenFromSys()
        {
            MyGcLogInfo addlog = new MyGcLogInfo();
            // The login-command flag is reset before reading, so the wait below ends at once
            // unless something sets it again while the worker runs.
            SCmpCpuId.IsBtnRunLoginCommand = false;
            // The hardware reads run on a separate thread while the caller waits on Join; values
            // written by the worker are visible once Join returns.
            Thread thrWkr = new Thread(x =>
                {
                    addlog.CPU序列号 = SCmpCpuId.GetCPUSerialNumberOfWmi();
                    addlog.内存序列号 = SCmpCpuId.GetMemerySerialNumberOfWmi();
                    addlog.硬盘序列号 = SCmpCpuId.GetHardDiskSerialNumberOfWmi();
                    addlog.IP地址 = SCmpCpuId.GetIP();
                    addlog.网卡MAC地址 = SCmpCpuId.GetMac();

                    // Lock login details and version data are copied as they stand when the worker
                    // runs; 固化时间 and the project fields are not filled here and stay null.
                    addlog.加密锁序列号 = JmsInfo.LoginSerial;
                    addlog.计价软件公司名称 = RaldaZa.VersionInfo.CompanyName;
                    addlog.计价软件版本号 = RaldaZa.VersionInfo.AssemblyVersion;
                    addlog.加密锁使用人名称 = JmsInfo.UseName;
                    addlog.加密锁使用人代码 = JmsInfo.UseCode;
                    addlog.加密锁软件功能 = JmsInfo.PackName;
                    addlog.加密锁变更时间 = JmsInfo.ChangeDate;
                });
            thrWkr.Start();
            thrWkr.Join();
            // Busy-waits until IsBtnRunLoginCommand is false. The first pass that sees it false
            // sets isStop and the next pass breaks, so the loop makes at least two passes and
            // blocks the caller for as long as the flag stays true.
            bool isStop = false;
            do
            {
                if (isStop == true) break;
                if (SCmpCpuId.IsBtnRunLoginCommand == false)
                {
                    isStop = true;
                }
            } while (true);
            return addlog;

        }
        /// <summary>
        /// 加模块锁
        /// </summary>
        public static void LockImported()
        {
            // The flag is static and shared by all records; GenFromDzLogElement sets the same
            // value when a part is missing.
            MyGcLogInfo._lockIsImport = 1;
        }

        /// <summary>
        /// 释除模块锁
        /// </summary>
        public static void UnLockImported()
        {
            MyGcLogInfo._lockIsImport = 0;
        }
        /// <summary>
        /// 新增记录日志(从Xdata文档DZLOGS部份加载)
        /// </summary>
        /// <param name="logsElement"></param>
        /// <returns></returns>
        public static MyGcLogInfo GenFromDzLogElement(XElement logsElement)
        {
            MyGcLogInfo addlog = new MyGcLogInfo();
            // A null element gives an empty record and sets the import flag, but it leaves 从其它导入
            // false, unlike the missing-part cases below.
            if (logsElement == null)
            {
                MyGcLogInfo._lockIsImport = 1;
                return addlog;
            }
            // Missing COMPONENTS means no hardware values and marks the record imported, while the
            // time, lock and version parts are still read.
            XElement componentsElement=logsElement.Element(XName.Get("COMPONENTS"));
            if (componentsElement == null)
            {
                MyGcLogInfo._lockIsImport = 1;
                addlog.从其它导入 = true;
            }
            else
            {
              var macs=  componentsElement.Elements();
              // Each component's Kind and Fingerprint attributes are read; a later component of
              // the same kind overwrites an earlier one.
              foreach (var lm in macs)
              {
                  var macname=lm.XAttributeValue("Kind");
             
                  var macvalue=lm.XAttributeValue("Fingerprint");
                  var childs=lm.Elements();
                  var childrenKind = from r in childs where r.XAttributeValue("Kind") != null select r.XAttributeValue("Kind");
                   // A component with a child of Kind CPU takes its CPU value from that child and
                   // skips all other checks. Failing that, a child of Kind AddressMAC supplies the
                   // MAC. A component with both children yields only the CPU.
                   if (childrenKind.Contains( "CPU")==true)
                   {
                       addlog.CPU序列号 = lm.GetChildValue("CPU");
                       continue;
                   }
                   if (childrenKind.Contains("AddressMAC") == true)
                   {
                       addlog.网卡MAC地址 = lm.GetChildValue("AddressMAC");
                       continue;
                   }
                   // Otherwise the component's own Kind picks the field and Fingerprint gives the
                   // value; unknown kinds are ignored.
                   switch (macname)
                   {
                       case "CPU":
                           addlog.CPU序列号 = macvalue;
                           break;
                       case "IP":
                           addlog.IP地址 = macvalue;
                           break;
                       case "MemorySerialNumber":
                           addlog.内存序列号 = macvalue;
                           break;
                       case "HardDiskSerialNumber":
                           addlog.硬盘序列号 = macvalue;
                           break;
                       case "AddressMAC":
                           addlog.网卡MAC地址 = macvalue;
                           break;
                   }
              }
            }

            // The time is read whether or not COMPONENTS was present.
            addlog.固化时间 = logsElement.GetChildValue("Time");

            // A missing JmsInfo part, like a missing VersionInfo part below, sets the import flag
            // and marks the record imported; its fields stay null.
            var jmsinfo = logsElement.Element(XName.Get("JmsInfo"));
            if (jmsinfo == null)
            {
                MyGcLogInfo._lockIsImport = 1;
                addlog.从其它导入 = true;
            }
            else
            {
                addlog.加密锁序列号 = jmsinfo.GetChildValue("LoginSerial");
                addlog.加密锁使用人名称 = jmsinfo.GetChildValue("UseName");
                addlog.加密锁使用人代码 = jmsinfo.GetChildValue("UseCode");
                addlog.加密锁软件功能 = jmsinfo.GetChildValue("PackName");
                addlog.加密锁变更时间 = jmsinfo.GetChildValue("ChangeDate");
            }

            var verInfo = logsElement.Element(XName.Get("VersionInfo"));
            if (verInfo == null)
            {
                MyGcLogInfo._lockIsImport = 1;
                addlog.从其它导入 = true;
            }
            else
            {
                addlog.计价软件公司名称 = verInfo.GetChildValue("CompanyName");
                addlog.计价软件版本号 = verInfo.GetChildValue("AssemblyVersion");
            }

            // ProjectInfo is optional: when it is absent, the three project fields stay null and
            // the record is not marked imported.
            var gcInfo = logsElement.Element(XName.Get("ProjectInfo"));
            if (gcInfo != null)
            {
                addlog.标段名称 = gcInfo.GetChildValue("标段名称");
                addlog.投标人名称 = gcInfo.GetChildValue("投标人名称");
                addlog.招标项目名称 = gcInfo.GetChildValue("招标项目名称");
            }
            return addlog;
        }


        /// <summary>
        /// 主要是计算机配置子元素显示到串联的字符串上来
        /// </summary>
        /// <param name="macs"></param>
        /// <returns></returns>
        private static string GetFormatMacs(string macs)
        {
            // Returns StrUtil.GenFormatString's result without change.
            var tmpmac = StrUtil.GenFormatString(macs);
            return tmpmac;
        }

        /// <summary>
        /// Static: one value for the whole process, set only to 1 or 0 in this class.
        /// </summary>
        static int _lockIsImport;
        private string fixedTime;
        private string cpuSerial;
        private string memorySerial;
        private string diskSerial;
        private string macAddress;
        private string ipAddress;
        private string lockSerial;
        private string companyName;
        private string softwareVersion;
        private string sectionName;
        private string bidderName;
        private string projectName;
        private string lockUserName;
        private string lockUserCode;
        private string lockPackName;
        private string lockChangeDate;
        private bool isImported;

        /// <summary>
        /// The operation the record logs (DocSaveLogInfo.AppendInfo writes it as context).
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The file the operation worked on.
        /// </summary>
        public string Filename { get; set; }

        /// <summary>
        /// When the operation began.
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 订单类型, written as the entry's action.
        /// </summary>
        public string 订单类型 { get; set; }

        /// <summary>
        /// Starts as an empty list, so a new record's Logs is not null until a caller assigns null.
        /// </summary>
        private System.Collections.Generic.List<FormResult> _logs = new System.Collections.Generic.List<FormResult>();

        /// <summary>
        /// The messages the operation left, each with its level.
        /// </summary>
        public System.Collections.Generic.List<FormResult> Logs
        {
            get { return _logs; }
            set { _logs = value; }
        }
    }
}
