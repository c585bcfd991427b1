/*
 * An export class with a read-only Document, and a disposable import class whose Document field
 * can change.
 */
using System;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
    public class GcDzInfoExport
    {
        private readonly Document document;
    }
    public class GcDzInfoImport : IDisposable
    {
        private Document document;
    }
}
