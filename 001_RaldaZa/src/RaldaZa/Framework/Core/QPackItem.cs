/*
 * Partial declaration that adds a settable PackType to a disposable item class.
 */
using System;

namespace RaldaZa.Framework.Core
{
    public partial class QPackItem : IDisposable
    {
        public QPackItemType PackType { get; set; }
    }
}
