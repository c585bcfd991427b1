/*
 * Holds one file record for data-contract serialization: a numeric ID, a name, and an add time
 * kept as a plain string rather than a DateTime. The list type holds such records. Each property
 * only reads or writes its backing field, so null names and times pass through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RaldaZa.Framework.Core.MBFile
{
    [Serializable]
    [DataContract]
    public class MBFileItem
    {
        #region 私有变量
        private int fileID;
        private string fileName;
        private string addTime;

        #endregion
        #region 公共属性

        [DataMember]
        public int FileID
        {
            get
            {
                return this.fileID;
            }
            set
            {
                this.fileID = value;
            }
        }
        [DataMember]
        public string FileName
        {
            get
            {
                return this.fileName;
            }
            set
            {
                this.fileName = value;
            }
        }

        [DataMember]
        public string AddTime
        {
            get
            {
                return this.addTime;
            }
            set
            {
                this.addTime = value;
            }
        }

        #endregion

    }

    /// <summary>
    /// Adds no members to List&lt;MBFileItem&gt;. It is marked [Serializable] but carries no
    /// [DataContract].
    /// </summary>
    [Serializable]
    public class MBFileList : List<MBFileItem>
    {
    }
}
