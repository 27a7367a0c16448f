/*
 * Tests of CommonPublic's helpers and of test.GetIP, the backend address they keep.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Commondll;
using Xunit;

namespace Tests
{
    public class CommonPublicTests
    {
        [Fact]
        public void CloseExeEndsTheProcessesOfThatName()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            string exe = Path.Combine(dir, "closeexetest");
            File.Copy("/bin/sleep", exe);
            File.Copy("/bin/sleep", exe + "x");
            Process p = Process.Start(exe, "60");
            Process longer = Process.Start(exe + "x", "60");

            CommonPublic.CloseExe("closeexetest.exe");

            Assert.True(p.WaitForExit(5000));
            // A name that only contains the one asked for is another program.
            Assert.False(longer.WaitForExit(500));
            longer.Kill();
            Directory.Delete(dir, true);
        }

        [Fact]
        public void GetMD5HashFromFileGivesLowercaseHexOrEmpty()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "abc");

            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", CommonPublic.GetMD5HashFromFile(file));
            using (new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // Another reader lets others read, so the hash must only ask to read.
                Assert.Equal("900150983cd24fb0d6963f7d28e17f72", CommonPublic.GetMD5HashFromFile(file));
            }
            File.Delete(file);
            Assert.Equal("", CommonPublic.GetMD5HashFromFile(file));
        }

        [Fact]
        public void DeleteDirRemovesANestedTree()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(dir, "a", "b"));
            File.WriteAllText(Path.Combine(dir, "top.txt"), "1");
            File.WriteAllText(Path.Combine(dir, "a", "b", "deep.txt"), "2");

            CommonPublic.DeleteDir(dir);

            Assert.False(Directory.Exists(dir));
        }

        [Fact]
        public void LogAppendsToTheFileOfTheDay()
        {
            DateTime now = DateTime.Now;
            // The test host's ApplicationBase has no trailing separator, so the path is joined as log joins it.
            string file = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "log/" + now.Year + "/" + now.Month + "/" + now.Day + "/error.txt";
            if (File.Exists(file))
            {
                File.Delete(file);
            }

            CommonPublic.log("first", "one");
            CommonPublic.log("second", "two");

            string[] lines = File.ReadAllLines(file);
            Assert.Equal(2, lines.Length);
            Assert.EndsWith("firstone", lines[0]);
            Assert.EndsWith("secondtwo", lines[1]);
        }

        [Fact]
        public void GetLocalIpAddressFiltersByAddressFamily()
        {
            var v4 = CommonPublic.GetLocalIpAddress("InterNetwork");
            var all = CommonPublic.GetLocalIpAddress("");

            Assert.NotEmpty(v4);
            Assert.All(v4, a => Assert.Equal(AddressFamily.InterNetwork, IPAddress.Parse(a).AddressFamily));
            Assert.Subset(all.ToHashSet(), v4.ToHashSet());
            Assert.Empty(CommonPublic.GetLocalIpAddress("NoSuchFamily"));
        }

        [Fact]
        public void GetTimeStampCountsMillisecondsFromTheLocalEpoch()
        {
            DateTime epoch = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));

            Assert.Equal("1000", CommonPublic.GetTimeStamp(epoch.AddSeconds(1)));
        }

        [Fact]
        public void GetIPKeepsAPresetOrOneRandomBackend()
        {
            CommonPublic.ip = "http://preset.example:1";
            Assert.Equal("http://preset.example:1", test.GetIP());

            CommonPublic.ip = "";
            string ip = test.GetIP();
            Assert.Matches(new Regex(@"^http://server([1-9]|10)\.backend\.example:6070$"), ip);
            Assert.Equal(ip, test.GetIP());
        }
    }
}
