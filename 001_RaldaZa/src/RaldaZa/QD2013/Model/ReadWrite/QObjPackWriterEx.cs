using System;
using System.IO;

namespace RaldaZa.QD2013.Model.ReadWrite
{
    /// <summary>
    /// Writes the attached data of an object's package (writePack) to a file of its own, and then
    /// has the object's main part saved (SavePack).
    /// </summary>
    public class QObjPackWriterEx
    {
        private readonly Action<Stream> _writePack;

        public QObjPackWriterEx(Action<Stream> writePack)
        {
            this._writePack = writePack;
        }

        /// <summary>
        /// Writes the attached data to a temporary file, calls saveMain with that file's name, and
        /// deletes the file afterwards.
        /// </summary>
        public void SavePack(Action<string> saveMain)
        {
            string file = Path.GetTempFileName();
            try
            {
                using (var stream = new FileStream(file, FileMode.Create, FileAccess.ReadWrite))
                {
                    this._writePack(stream);
                }
                saveMain(file);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
