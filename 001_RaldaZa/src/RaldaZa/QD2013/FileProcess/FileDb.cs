/*
 * Keeps one process-wide task record (material and division types) that callers read and change
 * through TaskInfoData, plus a copy taken on Update that holds the last saved values.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.FileProcess
{
    /// <summary>
    /// 当前成果文件中的任务信息（材料类型、分部类型）
    /// </summary>
    public static class FileDb
    {
        /// <summary>
        /// 当前任务的信息
        /// </summary>
        public static TaskInfo TaskInfoData
        {
            // Always the same object, so changes made through it change TaskInfoDatas.Current.
            get { return TaskInfoDatas.Current; }
        }

        public static readonly TaskInfoList TaskInfoDatas = new TaskInfoList();
    }

    public class TaskInfo
    {
        public int MaterialType { get; set; }

        public int FbType { get; set; }
    }

    /// <summary>
    /// 任务信息：当前的一条与上次保存的一份（Update 时记下）
    /// </summary>
    public class TaskInfoList
    {
        public TaskInfo Current { get; } = new TaskInfo();

        public TaskInfo Saved { get; private set; }

        /// <summary>
        /// 保存当前任务信息
        /// </summary>
        public void Update()
        {
            // A new object each time, so later edits to Current do not reach Saved; Saved stays
            // null until the first Update.
            Saved = new TaskInfo { MaterialType = Current.MaterialType, FbType = Current.FbType };
        }
    }
}
