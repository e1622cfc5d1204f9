/*
 * Site is an xUnit class fixture, so every test in SiteTests shares one running site. Its
 * constructor starts the site's start script under bash, copies the script's standard output into
 * a shared log, and blocks until Default.aspx answers. The tests fetch the default page, call
 * Service1 both ways, and run the Network page through Host. The last test then checks the log for
 * the request that the page made. Dispose ends the script's process after all the tests.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using LineChartControl.SalesService;
using Xunit;

namespace Tests
{
    // The host web site, started by its README command for these tests and stopped after them.
    public sealed class Site : IDisposable
    {
        /// <summary>
        /// Every URL in these tests is built from this address.
        /// </summary>
        internal const string Address = "http://localhost:51174/";
        private readonly StringBuilder log = new StringBuilder();
        private readonly Process process;

        public Site()
        {
            process = Process.Start(new ProcessStartInfo("bash", Path.Combine(PageTests.Root, "HostApp/start-site")) { UseShellExecute = false, RedirectStandardOutput = true });
            // Output lines arrive on another thread, so both this handler and Served lock the log.
            process.OutputDataReceived += (sender, line) => { lock (log) log.AppendLine(line.Data); };
            process.BeginOutputReadLine();
            // Polls every 500 ms. The filter catches WebException only while tries is below 120,
            // so after 120 sleeps, about 60 seconds, the 121st failure escapes and the fixture
            // fails.
            for (int tries = 0; ; tries++)
            {
                try
                {
                    new WebClient().DownloadString(Address + "Default.aspx");
                    return;
                }
                catch (WebException) when (tries < 120)
                {
                    Thread.Sleep(500);
                }
            }
        }

        // Waits a little for nginx to write the request to its log.
        internal bool Served(string request)
        {
            // Checks up to 50 times with 100 ms between them, about 5 seconds, and sleeps only
            // after a check that fails.
            for (int tries = 0; tries < 50; tries++, Thread.Sleep(100))
                lock (log)
                    if (log.ToString().Contains(request))
                        return true;
            return false;
        }

        public void Dispose()
        {
            // kill sends the default signal, SIGTERM, to the bash process; the wait after it makes
            // sure that process has ended before the fixture is done.
            Process.Start("kill", process.Id.ToString()).WaitForExit();
            process.WaitForExit();
        }
    }

    public class SiteTests : IClassFixture<Site>
    {
        private readonly Site site;

        public SiteTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public void DefaultPageRendersTheFormAndTheScriptManagerScripts()
        {
            string page = new WebClient().DownloadString(Site.Address + "Default.aspx");

            Assert.Contains("id=\"form1\"", page);
            Assert.Contains("<script src=\"/ScriptResource.axd?", page);
        }

        [Fact]
        public void Service1CallsTheServiceSyncAndAsync()
        {
            Service1 service = new Service1 { Url = Site.Address + "SalesService/Service1.asmx" };
            string echoed = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                // The callback calls EndEchoInput and then sets the event. If 30 seconds pass
                // first, echoed stays null and the last assertion fails. The angle brackets and
                // ampersand must survive XML escaping on the way out and back.
                service.BeginEchoInput("<kiwi & co>", result => { echoed = service.EndEchoInput(result); done.Set(); }, null);
                done.WaitOne(TimeSpan.FromSeconds(30));
            }

            Assert.Equal("Hello World", service.HelloWorld());
            Assert.Equal("Hello World", service.EndHelloWorld(service.BeginHelloWorld(null, null)));
            Assert.Equal("kiwi", service.EchoInput("kiwi"));
            Assert.Equal("<kiwi & co>", echoed);
        }

        [Fact]
        public void NetworkButtonReadsTheEllipseData()
        {
            // Element 2 gets MouseLeftButtonUp. Host prints one line for each element from number
            // 0, so trees[1][2] is that same element after the command.
            string[][] trees = PageTests.Run(Site.Address + "Network/Page.xaml", null, "up 2");

            Assert.Contains("name \"button\"", trees[1][2]);
            // The request must show up in the log with status 200.
            Assert.True(site.Served("\"GET /Network/ellipsedata.xml HTTP/1.1\" 200 "));
        }
    }
}
