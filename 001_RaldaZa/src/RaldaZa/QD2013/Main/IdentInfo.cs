using System;

namespace RaldaZa.QD2013.Main
{
    /// <summary>
    /// Kinds of client a lock identity is issued for.
    /// </summary>
    public enum ClientType
    {
        Qd,
        Zbqd,
        MTzbqd
    }

    /// <summary>
    /// Editions a lock identity is issued for.
    /// </summary>
    public enum ClientVersion
    {
        Stand,
        Lite
    }

    /// <summary>
    /// A lock identity: its id, its kind and edition, and its protection period.
    /// </summary>
    public class IdentInfo
    {
        /// <summary>
        /// The id as the lock gives it.
        /// </summary>
        public string Ident { get; set; }

        /// <summary>
        /// The id without the lock's safe form, used to check the authorisation.
        /// </summary>
        public string UnSafeIdent { get; set; }

        public ClientType clientType { get; set; }

        public ClientVersion clientVersion { get; set; }

        /// <summary>
        /// Days left in the protection period; below 1 it has run out.
        /// </summary>
        public int QdProtectDays { get; set; }

        public DateTime GenDateBegin { get; set; }

        public DateTime EndDate { get; set; }

        /// <summary>
        /// The time the identity runs out, as the lock writes it (yyyyMMdd).
        /// </summary>
        public string outTime { get; set; }

        public string GetId()
        {
            return this.GetId(true);
        }

        /// <summary>
        /// The id (safe) or the unsafe id; "" when the lock gave none.
        /// </summary>
        public string GetId(bool safe)
        {
            string id = safe ? this.Ident : this.UnSafeIdent;
            return id ?? "";
        }
    }
}
