/*
 * Runs SystemInfo.exe as its own process against Debian's aiosmtpd on 127.0.0.1:25, which prints
 * every mail it takes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Security.Principal;
using System.Text;
using System.Threading;
using Xunit;

namespace Tests
{
    public class SystemInfoTests : IDisposable
    {
        private readonly Process smtp;
        private readonly StringBuilder received = new StringBuilder();

        public SystemInfoTests()
        {
            smtp = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-u -m aiosmtpd -n -l 127.0.0.1:25") { UseShellExecute = false, RedirectStandardOutput = true });
            smtp.OutputDataReceived += (s, e) => { lock (received) received.AppendLine(e.Data); };
            smtp.BeginOutputReadLine();
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", 25).Close();
                    break;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            smtp.Kill();
            smtp.WaitForExit();
        }

        private string Received()
        {
            lock (received)
            {
                return received.ToString();
            }
        }

        /// <summary>
        /// Runs SystemInfo.exe from a folder of its own with the given recipients and returns what it printed.
        /// </summary>
        private static string RunSystemInfo(string recipients)
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemInfo.exe"), Path.Combine(dir, "SystemInfo.exe"));
            File.WriteAllText(Path.Combine(dir, "email_ids.txt"), recipients);
            File.WriteAllText(Path.Combine(dir, "mail_host.txt"), "127.0.0.1");
            ProcessStartInfo start = new ProcessStartInfo("mono", "SystemInfo.exe") { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(start))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Directory.Delete(dir, true);
                return output;
            }
        }

        [Fact]
        public void MailsTheDriveStatusToEveryRecipient()
        {
            Assert.Equal("", RunSystemInfo("first@mailer.example,second@mailer.example"));
            for (int i = 0; i < 100 && !Received().Contains("END MESSAGE"); i++)
            {
                Thread.Sleep(100);
            }

            string[] lines = Received().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            Assert.Single(lines, l => l.Contains("MESSAGE FOLLOWS"));
            Assert.Contains("From: drive.monitor@mailer.example", lines);
            Assert.Contains("To: first@mailer.example, second@mailer.example", lines);
            Assert.Contains("Subject: SysInfo - Drives status on " + WindowsIdentity.GetCurrent().Name, lines);
            string body = string.Concat(lines.SkipWhile(l => l != "").TakeWhile(l => !l.Contains("END MESSAGE")));
            string html = Encoding.UTF8.GetString(Convert.FromBase64String(body));
            Assert.StartsWith("<HTML><body>", html);
            Assert.Contains("<B>Volume :</B>", html);
            Assert.Contains("Confidentiality Warning", html);
        }

        [Fact]
        public void PrintsTheErrorAndSendsNothingWithoutRecipients()
        {
            Assert.NotEqual("", RunSystemInfo(""));
            Thread.Sleep(500);

            Assert.DoesNotContain("MESSAGE FOLLOWS", Received());
        }
    }
}
