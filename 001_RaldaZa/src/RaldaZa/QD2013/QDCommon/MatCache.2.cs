/*
 * Implements IDisposable over a path and a list of MaterialData, with a disposed flag.
 */
using System;
using System.Collections.Generic;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Common.Security;
using RaldaZa.Framework.Routine;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 单个文件包含的材料信息
    /// </summary> 
    public class MatCache : IDisposable
    {
        private string _path;
        /// <summary>
        /// A bool field, so it reads false until set.
        /// </summary>
        private bool _disposed;
        private List<MaterialData> _materials;
    }
}
