/*
 * Disposable class whose only state shown is a database path held as a string.
 */
namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    using RaldaZa.Framework.Common.IO;
    using RaldaZa.QD2013.Data.Core.Common;
    using RaldaZa.QD2013.Data.Core.Material.Model;
    using RaldaZa.QD2013.Data.Interface.Material;
    using System;

    public class ZjDataDbHeleper : IDisposable
    {
        private string dbPath;
    }
}
