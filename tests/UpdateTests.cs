/*
 * Tests of Update against an HttpListener on 127.0.0.1 that serves one XML document at /update.xml
 * and answers 404 for anything else; getData's client exe and UIConfig.ini lie in the app base.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using Commondll.tool;
using Xunit;

namespace Tests
{
    public class UpdateTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string url;
        private string xml = "<Data><Version>1.0.0.0</Version><UpdateState>2</UpdateState></Data>";

        public UpdateTests()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            listener.Prefixes.Add(url);
            listener.Start();
            listener.BeginGetContext(Serve, null);
        }

        private void Serve(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(result);
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            listener.BeginGetContext(Serve, null);
            if (context.Request.Url.AbsolutePath != "/update.xml")
            {
                context.Response.StatusCode = 404;
            }
            else if (context.Request.HttpMethod == "GET")
            {
                byte[] body = Encoding.UTF8.GetBytes(xml);
                context.Response.OutputStream.Write(body, 0, body.Length);
            }
            context.Response.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }

        [Fact]
        public void ProcessItemParsesTheServedXml()
        {
            XmlDocument doc = Update.ProcessItem(url + "update.xml");

            Assert.Equal("1.0.0.0", doc.SelectSingleNode("/Data/Version").InnerText);
            Assert.Equal("2", doc.SelectSingleNode("/Data/UpdateState").InnerText);
        }

        [Fact]
        public void ProcessItemReleasesTheConnectionOfABrokenDocument()
        {
            xml = "<Data></Version>";
            // Two connections to a server are the most, so a third load waits if the first two stay open.
            Task loads = Task.Run(() =>
            {
                for (int i = 0; i < 3; i++)
                {
                    Assert.Throws<XmlException>(() => Update.ProcessItem(url + "update.xml"));
                }
            });

            Assert.True(loads.Wait(10000));
        }

        [Fact]
        public void HttpFileExistIsTrueOnlyForOK()
        {
            Assert.True(Update.HttpFileExist(url + "update.xml"));
            Assert.False(Update.HttpFileExist(url + "missing.xml"));
        }

        [Theory]
        [InlineData("1.0.0.0", "1", true)]
        [InlineData("1.0.0.0", "2", false)]
        [InlineData("1.0.0.1", "1", false)]
        [InlineData("1.0.0.0", null, true)]
        public void GetDataWantsTheSameVersionAndAHigherUpdateState(string serverVersion, string localState, bool expected)
        {
            // The test host's ApplicationBase has no trailing separator, so paths are joined as getData joins them.
            string appBase = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            File.Copy(typeof(Update).Assembly.Location, appBase + "BanBanTong.exe", true);
            Directory.CreateDirectory(appBase + "BoardBBT");
            File.Delete(appBase + "BoardBBT/UIConfig.ini");
            if (localState != null)
            {
                File.WriteAllText(appBase + "BoardBBT/UIConfig.ini", "[Settings]\nUpdateState=" + localState + "\n");
            }
            xml = "<Data><Version>" + serverVersion + "</Version><UpdateState>2</UpdateState></Data>";

            Assert.Equal(expected, Update.getData(url + "update.xml"));
        }
    }
}
