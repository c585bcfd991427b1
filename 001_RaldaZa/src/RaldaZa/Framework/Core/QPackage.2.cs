/*
 * Base for packers that load from and save to a stream, with an option that carries a set of
 * password strings.
 */
using RaldaZa.Framework.Serialization;
using System;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 相当于打包器
    /// </summary>
    public abstract class QPackage
    {
        public class Option
        {
            public IEnumerable<string> Pwds;
        }

        public abstract void Load(Stream stream);
        public abstract void Save(Stream stream);
    }
}
