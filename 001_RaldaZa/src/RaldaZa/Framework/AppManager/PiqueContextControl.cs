using System;
using System.IO;

using Newtonsoft.Json;

namespace RaldaZa.Framework.AppManager
{
    /// <summary>
    /// Keeps usage records until UploadSignInfo hands them to the sign service: each record waits
    /// as one JSON file in WaitDirectory. After Dispose no record is kept.
    /// </summary>
    public class PiqueContextControl : IDisposable
    {
        public static readonly PiqueContextControl Instance = new PiqueContextControl();

        private bool _disposed;

        private PiqueContextControl()
        {
            WaitDirectory = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RaldaZa", "SignWait");
        }

        public String WaitDirectory { get; private set; }

        public void Sign(ActionProcess actionProcess)
        {
            if (_disposed)
                return;
            Directory.CreateDirectory(WaitDirectory);
            var file = Path.Combine(WaitDirectory, actionProcess.ProcessId + "_" + Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(file, JsonConvert.SerializeObject(actionProcess));
        }

        /// <summary>
        /// True when at least one record waits to be sent.
        /// </summary>
        public bool HasDataWait_FileCount()
        {
            return WaitFiles().Length > 0;
        }

        public String[] WaitFiles()
        {
            if (!Directory.Exists(WaitDirectory))
                return new String[0];
            return Directory.GetFiles(WaitDirectory, "*.json");
        }

        public void Dispose()
        {
            _disposed = true;
        }
    }
}
