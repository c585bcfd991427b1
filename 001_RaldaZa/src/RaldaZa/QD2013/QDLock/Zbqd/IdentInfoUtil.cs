using System.Collections.Generic;
using RaldaZa.QD2013.Lock;

namespace RaldaZa.QD2013.QDLock.Zbqd
{
    /// <summary>
    /// One licence of the lock's licence file, with the lock's answer to checking it.
    /// </summary>
    public class IdentCheck
    {
        public IdentCheck(RaldaZa.QD2013.Lock.MyIdentInfo ident, uint error)
        {
            this.Ident = ident;
            this.Error = error;
        }

        public RaldaZa.QD2013.Lock.MyIdentInfo Ident { get; private set; }

        /// <summary>
        /// 0 the licence is in order, 1 the identification code is wrong (disk or machine changed),
        /// 2 the licence was given up, 3 the licence was ended.
        /// </summary>
        public uint Error { get; private set; }

        public string StateText
        {
            get
            {
                switch (this.Error)
                {
                    case 0:
                        return "授权正常";
                    case 1:
                        return "标识码错误";
                    case 2:
                        return "授权放弃";
                    case 3:
                        return "授权终止";
                    default:
                        return "授权错误(" + this.Error + ")";
                }
            }
        }
    }

    public static class IdentInfoUtil
    {
        /// <summary>
        /// Reads the licences of the lock's licence file and checks each with the lock; empty when
        /// there is no licence file.
        /// </summary>
        public static List<IdentCheck> ReadAndCheckIdents()
        {
            List<IdentCheck> result = new List<IdentCheck>();
            if (!JjLock.ExistIdentInfo())
            {
                return result;
            }
            foreach (RaldaZa.QD2013.Lock.MyIdentInfo ident in JjLock.GetIdentInfos())
            {
                result.Add(new IdentCheck(ident, JjLock.CheckLicError(ident.LockNo)));
            }
            return result;
        }
    }
}
