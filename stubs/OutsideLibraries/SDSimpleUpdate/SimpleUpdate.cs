// Stand-in for the SDSimpleUpdate update component (its SDSimpleUpdate_* calls) that the main window
// uses to compare its version with the update server's and to run the updater. Every server call goes
// to the address the program gives (System.ini [Service] UpdateUri); where nothing answers it throws,
// and the caller's catch goes on. The native version is read from "<appId>.ver" beside the program.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;

namespace SDSimpleUpdate
{
    public class SimpleUpdate
    {
        public const string SuccessStatus = "SUCCESS";

        private readonly string _serviceUri;

        public SimpleUpdate(string serviceUri)
        {
            this._serviceUri = serviceUri.TrimEnd('/');
        }

        /// <summary>The server's version text of the application; throws when the server does not answer.</summary>
        public Stream SDSimpleUpdate_GetServerVersion(string appId)
        {
            return this.Get(appId + "/version");
        }

        /// <summary>The installed version text of the application, from "appId.ver" beside the program.</summary>
        public Stream SDSimpleUpdate_GetNativeVersion(string appId)
        {
            return File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, appId + ".ver"));
        }

        /// <summary>Starts the updater ("Uplive.exe" beside the program) for the application.</summary>
        public void SDSimpleUpdate_RunUplive(string appId)
        {
            string updater = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Uplive.exe");
            if (!File.Exists(updater))
            {
                throw new FileNotFoundException("没有找到升级程序", updater);
            }
            Process.Start(updater, appId);
        }

        /// <summary>Writes the error to the console; code is -1.</summary>
        public void SDSimpleUpdate_ErrorHandling(string message, out int code)
        {
            Console.Error.WriteLine("SDSimpleUpdate: " + message);
            code = -1;
        }

        /// <summary>The base system's state on the server; "FAIL: reason" when it does not answer.</summary>
        public void SDSimpleUpdate_GetBaseSystemSTA(ref string status)
        {
            status = this.GetText("basesystem/state");
        }

        /// <summary>The base information the server holds for the given state; "FAIL: reason" when it does not answer.</summary>
        public void SDSimpleUpdate_GetBaseInfo2(out string status, ref string info)
        {
            string text = this.GetText("basesystem/info?state=" + Uri.EscapeDataString(info ?? ""));
            status = text.StartsWith("FAIL") ? text : SuccessStatus;
            if (status == SuccessStatus)
            {
                info = text;
            }
        }

        private Stream Get(string path)
        {
            WebRequest request = WebRequest.Create(this._serviceUri + "/" + path);
            request.Timeout = 5000;
            return request.GetResponse().GetResponseStream();
        }

        private string GetText(string path)
        {
            try
            {
                using (StreamReader reader = new StreamReader(this.Get(path)))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                return "FAIL: " + ex.Message;
            }
        }
    }
}
