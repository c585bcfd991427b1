/*
 * Declares an application exception that carries only a message, and a plain holder of Qb settings
 * whose properties are independent get/set values.
 */
using System;

namespace RaldaZa.QD2013.QDBusiness.Utils
{
    // Second copies, moved unchanged out of QbUtils.cs: the built QbOptions and QbSoftNotFoundException
    // are QDBusiness/Qb/QbOptions.cs and QDBusiness/Qb/QbSoftNotFoundException.cs.
    public class QbSoftNotFoundException : ApplicationException
    {
        public QbSoftNotFoundException(string message) :
            base(message)
        {
        }
    }

    public class QbOptions
    {
        /// <summary>
        /// Every option starts at its type's default: false, null, or 0 for Bkjzf; nothing here
        /// checks values against each other.
        /// </summary>
        public bool ExportLocateInfo { get; set; }
        public bool IsDoTbReport { get; set; }
        public string KZJFilePath { get; set; }
        public bool UseRate { get; set; }
        public bool DocumentAqwmsgfOptionLock { get; set; }
        public bool JjyjLockAqwmsgf { get; set; }
        public string Kzj { get; set; }
        public string Mbj { get; set; }
        public decimal Bkjzf { get; set; }
        public string BBType { get; set; }
        public bool IgnoreXmtzControlChars { get; set; }
        public bool HiddenFX { get; set; }
    }
}
