using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Holds the user the program runs for; elements take their idents from it.
    /// </summary>
    public sealed class UserManager
    {
        private static readonly UserManager instance = new UserManager();

        public static UserManager Instance
        {
            get { return instance; }
        }

        private readonly AppUser appUser = new AppUser();

        public AppUser AppUser
        {
            get { return this.appUser; }
        }

        private UserManager()
        {
        }
    }

    /// <summary>
    /// The user of this run: hands out element idents unique within the run.
    /// </summary>
    public sealed class AppUser
    {
        private readonly object sync = new object();
        private readonly HashSet<long> usedIdents = new HashSet<long>();
        private long lastIdent;

        /// <summary>
        /// A new ident, never handed out before in this run: taken from the clock and kept
        /// above the last one given.
        /// </summary>
        public long GenerateUniqueID()
        {
            lock (this.sync)
            {
                long ident = DateTime.Now.Ticks;
                if (ident <= this.lastIdent)
                {
                    ident = this.lastIdent + 1;
                }
                while (this.usedIdents.Contains(ident))
                {
                    ident++;
                }
                this.lastIdent = ident;
                this.usedIdents.Add(ident);
                return ident;
            }
        }

        /// <summary>
        /// Whether ident was already handed out by GenerateUniqueID.
        /// </summary>
        public bool IsExist(long ident)
        {
            lock (this.sync)
            {
                return this.usedIdents.Contains(ident);
            }
        }
    }
}
