/*
 * Tests a download helper against a local HttpListener, and tab-page selection by name. FreePort
 * asks the OS for an unused loopback port. The first download test serves one request on that port
 * from a background task. The second leaves the port unbound so the request fails.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using RaldaZa.QD2013.WorkSpace.Forms;
using Xunit;

namespace RaldaZa.Tests
{
    public class WorkspaceTests
    {

        private static int FreePort()
        {
            // Port 0 lets the OS choose a free port; it is read from the local endpoint and
            // released so the test can reuse the number.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        [Fact]
        public void Download_WritesTheServedFileAndSendsTheTokenHeader()
        {
            string url = "http://localhost:" + FreePort() + "/";
            string target = Path.Combine(Path.GetTempPath(), "raldaza-ws-" + Guid.NewGuid().ToString("N") + ".bin");
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(url);
                listener.Start();
                string seenToken = null;
                string seenPath = null;
                // The server handles exactly one request: it records the x-token header and the
                // path, writes the UTF-8 body and closes the response.
                var serve = Task.Run(() =>
                {
                    var context = listener.GetContext();
                    seenToken = context.Request.Headers["x-token"];
                    seenPath = context.Request.Url.PathAndQuery;
                    byte[] body = Encoding.UTF8.GetBytes("信息价文件");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                });
                try
                {
                    Assert.True(WebRequestUtils.DownloadFileToLocal(target, url + "api/file?id=7"));
                    // Waits up to 5 s for the server task, so the recorded header and path are set
                    // before they are asserted.
                    serve.Wait(5000);
                    Assert.Equal("信息价文件", File.ReadAllText(target, Encoding.UTF8));
                    Assert.Equal("/api/file?id=7", seenPath);
                    // The header arrives present but empty, not missing, which would give null
                    // here.
                    Assert.Equal("", seenToken);
                }
                finally
                {
                    File.Delete(target);
                }
            }
        }

        [Fact]
        public void Download_WhenNoServerAnswers_ThrowsInsteadOfReturningFalse()
        {
            string target = Path.Combine(Path.GetTempPath(), "raldaza-ws-" + Guid.NewGuid().ToString("N") + ".bin");
            // Nothing listens on the port, so the call throws WebException and no target file is
            // left behind.
            Assert.Throws<WebException>(() => WebRequestUtils.DownloadFileToLocal(target, "http://localhost:" + FreePort() + "/none"));
            Assert.False(File.Exists(target));
        }

        [Fact]
        public void ActivePageByName_SelectsTheNamedPageAndKeepsTheSelectionForAnUnknownName()
        {
            var tabs = new DevExpress.XtraTab.XtraTabControl();
            var first = new DevExpress.XtraTab.XtraTabPage { Name = "ShengQingBiao" };
            var second = new DevExpress.XtraTab.XtraTabPage { Name = "SZFXSSZBB" };
            tabs.TabPages.Add(first);
            tabs.TabPages.Add(second);

            // Sheets1.Instance.SZFXSSZBB matches the second page's Name; the unknown name below
            // leaves that page selected.
            RaldaZa.QD2013.TabPageBase.SelectPageByName(tabs, RaldaZa.QD2013.Sheets1.Instance.SZFXSSZBB);
            Assert.Same(second, tabs.SelectedTabPage);

            RaldaZa.QD2013.TabPageBase.SelectPageByName(tabs, "none");
            Assert.Same(second, tabs.SelectedTabPage);
        }
    }
}
