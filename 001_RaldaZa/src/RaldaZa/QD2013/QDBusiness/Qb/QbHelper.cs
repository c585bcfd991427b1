/*
 * Runs an external quantity program on a document. The program path is found from the
 * configuration, the application folder, the registry or the user, and each candidate except the
 * user's choice must pass a version check. Evaluate builds command switches from the workspace's
 * QbOptions, can first export a snapshot set, deletes stale output and tip files, and then waits
 * for the program to exit. SetCustomInstallLocation stores a path the user picks for later
 * lookups.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using RaldaZa.Framework.Common.SystemLayer;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QDBusiness.Qb
{
    public static class QbHelper
    {
        public static void Evaluate(this IDocumentWorkspace workspace, string tbFile, IMessageView messageView = null, ISetKzjXmlView setKzjXmlView = null)
        {
            //0. 获取安装路径
            var installLocation = GetInstallLocation(messageView);

            //1. 取得用户配置选项
            var section = workspace.GetXmlbOption();
            var qbxOption = section.QbOption;

            var cmdFile = installLocation;

            //stop. 检查并获取快照集
            CxWorkspaceKzj kzj = null;
            var kzjxml_file = "";
            // The snapshot set is exported only when a view is supplied and the user selects a
            // file. The options object from the workspace is then changed in place, so the forced
            // values stay on that shared object after this call.
            if (setKzjXmlView != null && setKzjXmlView.SelectKzjXml(out kzjxml_file))
            {
                kzj = new CxWorkspaceKzj(workspace, kzjxml_file);
                kzj.Export();
                // Logs the locate-info setting before it is forced on.
                OS.Print("qbxOption.ExportLocateInfo = " + qbxOption.ExportLocateInfo);
                qbxOption.ExportLocateInfo = true;
                qbxOption.UseRate = false;
                qbxOption.KZJFilePath = kzjxml_file;
            }

            // cmdFile starts as the install path and switches are appended. For example, with
            // ExportLocateInfo true and UseRate false it becomes "X.exe /duikuang /no-rate", and
            // the path prefix is later cut off to form the arguments.
            if (qbxOption.ExportLocateInfo == true)
                cmdFile += " /duikuang";

            if (qbxOption.IgnoreXmtzControlChars == true)
                cmdFile += " /N";

            if (qbxOption.IsDoTbReport == true)
                cmdFile += " /do-tb";

            if (!(qbxOption.UseRate == true))
                cmdFile += " /no-rate";

            if (qbxOption.DocumentAqwmsgfOptionLock == true)
                cmdFile += " /lock-aqwmsgf";

            if (qbxOption.JjyjLockAqwmsgf == true)
                cmdFile += " /lock-jjyj-aqwmsgf";

            //0.2 reput kzjfilepath in command
            if (!string.IsNullOrWhiteSpace(qbxOption.KZJFilePath))
            {
                // A file name is needed as the base for the relative snapshot path, so a workspace
                // without one gets a temporary name in the folder of tbFile.
                if (string.IsNullOrWhiteSpace(workspace.FileName))
                {
                    //临时
                    workspace.FileName = Path.Combine(Path.GetDirectoryName(tbFile), "TEMP_QBX.QDX");
                }
                if (kzj == null)
                    cmdFile += " /reput-kzj-path=\"" + CxWorkspaceKzj.CalcRelativePath(workspace.FileName, qbxOption.KZJFilePath) + "\"";
                else
                    cmdFile += " /reput-kzj-path=\"" + CxWorkspaceKzj.CalcRelativePath(workspace.FileName, kzjxml_file) + "\"";
            }

            // Only "bkh" and "xm8" add a switch. Any other value adds nothing.
            if (qbxOption.BBType == "bkh")
                cmdFile += " /bkh";
            else if (qbxOption.BBType == "xm8")
                cmdFile += " /xm8";

            if (qbxOption.HiddenFX)
                cmdFile += " /hiddenfx";

            //删除旧的qbx, quit.tip文件
            var tbFileName = System.IO.Path.GetFileName(tbFile);
            // The output file sits beside tbFile with a .qbx extension. The quit tip file is
            // placed in the temp folder and named after tbFile.
            var qbFile = System.IO.Path.ChangeExtension(tbFile, ".qbx");
            var quitFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.ChangeExtension(tbFileName, ".quit.tip"));
            if (File.Exists(quitFile))
            {
                // A failed delete is ignored and the run continues.
                try
                {
                    File.Delete(quitFile);
                }
                catch (Exception ex)
                { }
            }

            if (File.Exists(qbFile))
            {
                try
                {
                    File.Delete(qbFile);
                }
                catch (Exception ex)
                { }
            }

            //1. 初始化Process
            Process process = new Process();
            process.StartInfo.FileName = installLocation;
            // Removes the install path prefix from cmdFile, then appends the quoted input and
            // output paths. For example, "/duikuang /no-rate" becomes /duikuang /no-rate "in.tb"
            // "in.qbx".
            process.StartInfo.Arguments = string.Format("{0} \"{1}\" \"{2}\"", cmdFile.Substring(installLocation.Length).Trim(), tbFile, qbFile);
            process.StartInfo.UseShellExecute = true;

            //2. 启动
            try
            {
                process.Start();
                // Blocks the caller until the external program exits. Close in the finally block
                // releases the Process resources even when Start throws.
                process.WaitForExit();
            }
            finally
            {
                process.Close();
            }

            if (kzj != null)
                kzj.Dispose();
        }

        /// <summary>
        /// Candidates are tried in order: the configured path, the main file in the application
        /// folder, then the registry uninstall entry. Each must exist and pass CheckVer. Errors
        /// from the folder and registry steps are swallowed, so the lookup falls through to asking
        /// the user through the view. If there is no view or the user cancels,
        /// QbSoftNotFoundException is thrown. A path the user picks is returned without the version
        /// check.
        /// </summary>
        private static string GetInstallLocation(IMessageView view)
        {
            // 如果未设置路径
            // 检查当前文件夹内是否存在用于工作的QBX
            // 检查注册表内是否安装了QBX
            // 抛出异常
            AppConfiguration config = new AppConfiguration();
            string location = config.QbxPath;

            if (!string.IsNullOrWhiteSpace(location))
            {
                // 如果用户已经设置路径的情况下
                // 仍然使用当前目录下的QBX的情况
                if (File.Exists(location) && CheckVer(location))
                {
                    return location;
                }
            }

            try
            {
                // 检查应用程序目录是否存在
                if (CheckExistingAndVer(OS.AppDirectory + CxCost2010Finals.Quickbill_Main_File))
                {
                    return OS.AppDirectory + CxCost2010Finals.Quickbill_Main_File;
                }
            }
            catch (Exception ex)
            {
            }

            try
            {
                // 从注册表里检查其安装路径
                location = GetInstallLocationFromRegistryKey();

                if (File.Exists(location) && CheckVer(location))
                {
                    return location;
                }
                else
                {
                    // This exception is caught just below, so an invalid registry path also falls
                    // through to asking the user.
                    throw new QbSoftNotFoundException("在注册表中查询的命令文件地址无效：" + location); ;
                }
            }
            catch (Exception ex)
            {
            }

            // 让用户选择文件地址
            if (view == null)
                throw new QbSoftNotFoundException("无法找到算量文件执行命令：" + location);

            if (view.SetQbxTextBoxPath(out location))
            {
                return location;
            }
            else
            {
                throw new QbSoftNotFoundException("无法找到算量文件执行命令：" + location);
            }
        }


        private static bool CheckExistingAndVer(string path)
        {
            var existing = File.Exists(path);

            if (existing == false)
            {
                return false;
            }

            return CheckVer(path);
        }

        /// <summary>
        /// 检查文件版本
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private static bool CheckVer(string path)
        {
            var info = FileVersionInfo.GetVersionInfo(path);

            OS.Print(info.ProductName + " : " + info.FileVersion);

            if (info.ProductName.Contains("工程量计算器"))
            {
                var newVer = new Version(info.FileMajorPart, info.FileMinorPart, info.FileBuildPart, info.FilePrivatePart).CompareTo(new Version(4, 8, 1, 0));

                if (newVer >= 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        private static string GetInstallLocationFromRegistryKey()
        {
            // On a 64-bit OS the 32-bit uninstall entry under Wow6432Node is read. The
            // UninstallString value is then used as the program path.
            Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(OS.Is64BitOperatingSystem ?
        @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\" + "QBPrice" : @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\" + "QBPrice");

            if (regKey == null)
                throw new QbSoftNotFoundException("在注册表中查询工程量计算器时发生错误");

            return (string)regKey.GetValue("UninstallString");
        }

        /// <summary>
        /// Returns true only when the user selects a path. That path is then written to QbxPath and
        /// saved in the application configuration.
        /// </summary>
        public static bool SetCustomInstallLocation(ISetCustomInstallLocationView view)
        {
            string location;
            if (view.SetQbxTextBoxPath(out location))
            {
                AppConfiguration config = new AppConfiguration();
                config.QbxPath = location;
                config.Load();
                config.Save();
                return true;
            }

            return false;
        }
    }

}
