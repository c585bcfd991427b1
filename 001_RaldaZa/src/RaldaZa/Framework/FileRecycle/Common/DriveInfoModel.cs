/*
 * Reports disk and directory sizes as display strings, and deletes or empties directories.
 * DriveInfoModel carries one drive's figures already formatted; GetAllDrive and GetDrive fill it
 * from System.IO.DriveInfo, and GetDirectorySize wraps a recursive byte count. The two delete
 * helpers handle failure differently: DeleteDirectory turns errors into false, while
 * ClearDirectory lets exceptions escape.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace RaldaZa.Framework.FileRecycle.Common
{
  /// <summary>
  /// Every size is stored as text such as "465.8GB", so callers can display it but must parse it to
  /// compare values; DriveSpent is the total size minus the total free space.
  /// </summary>
  internal class DriveInfoModel
  {
    /// <summary>
    /// 磁盘名
    /// </summary>
    public string DriveName { get; set; }
    /// <summary>
    /// 磁盘大小
    /// </summary>
    public string DriveSize { get; set; }
    /// <summary>
    /// 剩余大小
    /// </summary>
    public string DriveFree { get; set; }
    /// <summary>
    /// 已用大小
    /// </summary>
    public string DriveSpent { get; set; }
    /// <summary>
    /// 磁盘类型
    /// </summary>
    public string DriveFormat { get; set; }
  }

  internal static class MyIoUtils
  {
    /// <summary>
    /// Sizes are in units of 1024^3 with one decimal, e.g. 500,107,862,016 bytes gives "465.8GB".
    /// The decimal separator follows the current culture. A drive that is not ready is skipped.
    /// </summary>
    public static IList<DriveInfoModel> GetAllDrive()
    {
      var dfModels = new List<DriveInfoModel>();
      var mydrive = Environment.GetLogicalDrives();
      foreach (var t in mydrive)
      {
        var driveInfo = new DriveInfo(t);
        if (!driveInfo.IsReady)
        {
          continue;
        }
        var model = new DriveInfoModel
        {
          DriveName = t,
          DriveSize = (driveInfo.TotalSize / Math.Pow(1024, 3)).ToString("f1") + "GB",
          DriveFree = (driveInfo.TotalFreeSpace / Math.Pow(1024, 3)).ToString("f1") + "GB",
          DriveSpent = ((driveInfo.TotalSize - driveInfo.TotalFreeSpace) / Math.Pow(1024, 3)).ToString("f1") + "GB",
          DriveFormat = driveInfo.DriveFormat
        };
        dfModels.Add(model);
      }
      return dfModels;
    }

    /// <summary>
    /// Skips the IsReady check that GetAllDrive makes, so a drive that is not ready fails when its
    /// size properties are read.
    /// </summary>
    public static DriveInfoModel GetDrive(string DriveName)
    {
      var driveInfo = new DriveInfo(DriveName);
      var model = new DriveInfoModel
      {
        DriveName = DriveName,
        DriveSize = (driveInfo.TotalSize / Math.Pow(1024, 3)).ToString("f1") + "GB",
        DriveFree = (driveInfo.TotalFreeSpace / Math.Pow(1024, 3)).ToString("f1") + "GB",
        DriveSpent = ((driveInfo.TotalSize - driveInfo.TotalFreeSpace) / Math.Pow(1024, 3)).ToString("f1") + "GB",
        DriveFormat = driveInfo.DriveFormat
      };
      return model;
    }

    public static string GetDirectorySize(string path)
    {
      // Divides the byte count by 1024 twice and keeps two decimals: 3,145,728 bytes gives "3.00",
      // and a missing path gives "0.00".
      return (getDirectorySize(path) / (double)1024 / 1024).ToString("F2");
    }
    /// <summary>
    /// Adds up the file lengths in path, then recurses into every subdirectory; a path that doesn't
    /// exist counts as 0.
    /// </summary>
    private static long getDirectorySize(string path)
    {
      if (!Directory.Exists(path))
      {
        return 0;
      }

      //定义一个DirectoryInfo对象
      var di = new DirectoryInfo(path);

      //通过GetFiles方法,获取di目录中的所有文件的大小
      var size = (from fi in di.GetFiles() select fi.Length).Sum();

      //获取di中所有的文件夹,并存到一个新的对象数组中,以进行递归
      var dis = di.GetDirectories();
      if (dis.Length > 0)
      {
        for (var i = 0; i < dis.Length; i++)
        {
          size += getDirectorySize(dis[i].FullName);
        }
      }

      return size;
    }

    /// <summary>
    /// 删除文件夹
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static bool DeleteDirectory(string path)
    {
      // An empty path makes this index throw; otherwise a trailing backslash is added when it is
      // absent.
      if (path[path.Length - 1] != '\\')
      {
        path += "\\";
      }
      DirectoryInfo dir = new DirectoryInfo(path);
      // 判断目录是否存在
      if (dir.Exists)
      {
        try
        {
          dir.Delete(true);
          return true;
        }
        catch
        {
          return false;
        }
      }
      else
      {
        // A directory that is already gone counts as success.
        return true;
      }
    }

    /// <summary>
    /// 清空文件夹
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static bool ClearDirectory(string path)
    {
      // Keeps the directory itself and deletes its files, then its subdirectories with their
      // contents. Any I/O error propagates, so a return of true only means every delete succeeded.
      if (path[path.Length - 1] != '\\')
      {
        path += "\\";
      }
      DirectoryInfo di = new DirectoryInfo(path);
      FileInfo[] fi = di.GetFiles();
      // 清空文件
      foreach (FileInfo f in fi)
      {
        f.Delete();
      }
      DirectoryInfo[] subDi = di.GetDirectories();
      //清空文件夹
      foreach (DirectoryInfo d in subDi)
      {
        d.Delete(true);
      }
      return true;
    }
  }
}
