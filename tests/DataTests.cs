/*
 * Tests Data against a Python catalog stub reached through a local proxy, and tests the built
 * program against a proxy where nothing listens. Connect starts the stub on a port when given a
 * folder, points the default web proxy at that port and builds Data with blank browsers. Dispose
 * kills the stub afterwards. Port 1 never gets a stub, so load through it is expected to return
 * -1.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Xunit;
namespace Data
{
    public class DataTests : IDisposable
    {
        /// <summary>
        /// Four levels up from the test output folder, where src and stubs are looked up.
        /// </summary>
        static string root = AppDomain.CurrentDomain.BaseDirectory + "/../../../../";
        Process server = null;
        //按程序的方式创建 Data, 经 port 上的代理访问目录; 有 folder 时在 port 上启动目录替身
        Data Connect(int port, string folder)
        {
            if (folder != null)
            {
                server = Process.Start("python3", root + "stubs/catalog.py " + port + " " + folder);
                // Gives the stub a second to start listening before the first request.
                Thread.Sleep(1000);
            }
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            return new Data(new WebBrowser(), new WebBrowser(), new WebBrowser(), new WebBrowser(), "images/", 0);
        }
        public void Dispose()
        {
            if (server != null) server.Kill();
        }
        [Fact]
        public void StartReportsUnreachableCatalog()
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", root + "src/bin/Debug/net48/Data.exe");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            // Nothing listens on port 1, so the program's catalog request fails and Fill's
            // network-failure message is expected as the first output line.
            info.EnvironmentVariables["http_proxy"] = "http://127.0.0.1:1";
            Process program = Process.Start(info);
            string line = program.StandardOutput.ReadLine();
            program.Kill();
            Assert.Equal("MessageBox: 提示: 网络连接失败", line);
        }
        [Fact]
        public void LoadFillsListsFromCatalog()
        {
            Data data = Connect(18765, root + "stubs/catalog");
            Assert.Equal(1, data.load());
            // HTML-decoding lets the test match raw text such as the ampersand in 体育 & 赛事.
            string tv = WebUtility.HtmlDecode(data.append("TV"));
            foreach (string text in new[] { "中央台", "地方台", "体育 & 赛事", "都市频道", "mms://tv.example/1", "mms://tv.example/2" })
            {
                Assert.Contains(text, tv);
            }
            Assert.Contains("节点错误", data.append("VV"));
        }
        [Fact]
        public void LoadReportsOldCatalogAndNoAnswer()
        {
            string folder = Path.Combine(Path.GetTempPath(), "catalog-old");
            Directory.CreateDirectory(folder);
            // A catalog whose version attribute is 0.9 should make load return 0, the
            // version-mismatch case.
            File.WriteAllText(Path.Combine(folder, "D.xml"), "<list version=\"0.9\" />");
            Assert.Equal(0, Connect(18766, folder).load());
            Assert.Equal(-1, Connect(1, null).load());
        }
    }
}
