/*
 * Plain data for one upload: a user id, a list of Qdx items, a replace flag, an upload time and a
 * use count, each property backed by a private field.
 */
using System;
using System.Collections.Generic;
namespace RaldaZa.QD2013.Model.组价
{
    public class UploadQdzjModel
    {
        string userId;
        List<Qdx> qdxs;
        bool isReplace;
        DateTime uploadTime;
        int usedTimes;
        public string UserId { get => userId; set => userId = value; }
        /// <summary>
        /// Qdxs is null until a caller assigns a list, since nothing here creates one.
        /// </summary>
        public List<Qdx> Qdxs { get => qdxs; set => qdxs = value; }
        public bool IsReplace { get => isReplace; set => isReplace = value; }
        public DateTime UploadTime { get => uploadTime; set => uploadTime = value; }
        public int UsedTimes { get => usedTimes; set => usedTimes = value; }
    }
}
