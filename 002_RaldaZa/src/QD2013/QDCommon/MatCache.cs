/*
 * Material cache that keeps a file name and a list of MaterialData, with a disposed flag for its
 * IDisposable support.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    ///  材料信息缓存类
    /// </summary>
    public class MatCache : IDisposable
    {
        private string fileName;

        private bool disposed;
        private List<MaterialData> materials;
        internal static MatCache instance;
    }
}
