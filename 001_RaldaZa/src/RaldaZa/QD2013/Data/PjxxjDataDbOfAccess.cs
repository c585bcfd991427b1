/*
 * Access database exposing the PJXXB table as Pjxxb; PjxxjDataDb creates it for files that fail
 * the SQLite header check, and the constructors only forward to MyAccessDb.
 */
using System;
using System.Data.Common;
using System.Data.OleDb;
using Dapper.Rainbow.Access;

using System.Linq.Expressions;
using RaldaZa.QD2013.Data.Entity;



namespace RaldaZa.QD2013.Data
{
    public class PjxxjDataDbOfAccess : MyAccessDb<PjxxjDataDbOfAccess>
    {

        public PjxxjDataDbOfAccess()
        {


        }
        public PjxxjDataDbOfAccess(string conStr)
            : base(conStr)
        {
        }

        public PjxxjDataDbOfAccess(String file, string pwd)
            : base(file, pwd)
        {
        }

        public MyTable<PJXXB> Pjxxb { get; set; }

    }
}
