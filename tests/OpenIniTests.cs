/*
 * Tests of OpenIni on real INI files, through the kernel32 stand-in off Windows.
 */
using System;
using System.IO;
using Commondll.tool;
using Xunit;

namespace Tests
{
    public class OpenIniTests
    {
        [Fact]
        public void EachInstanceKeepsItsOwnFile()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            OpenIni first = new OpenIni(Path.Combine(dir, "first.ini"));
            OpenIni second = new OpenIni(Path.Combine(dir, "second.ini"));

            first.Write("Settings", "Name", "one");
            second.Write("Settings", "Name", "two");
            first.Write("Settings", "Name", "uno");

            Assert.Equal("uno", first.ReadValue("Settings", "Name"));
            Assert.Equal("two", second.ReadValue("Settings", "Name"));
            Assert.Equal("", first.ReadValue("Settings", "Missing"));
            Assert.Equal("[Settings]\nName=uno\n", File.ReadAllText(Path.Combine(dir, "first.ini")));
            Directory.Delete(dir, true);
        }
    }
}
