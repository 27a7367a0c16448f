/*
 * Tests of Service with a services.txt in the app base, through the service-manager stand-in off
 * Windows.
 */
using System;
using System.IO;
using Commondll;
using Xunit;

namespace Tests
{
    public class ServiceTests
    {
        private static readonly string ServicesFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "services.txt");

        [Fact]
        public void ServicesAreFoundStartedAndStopped()
        {
            File.WriteAllLines(ServicesFile, new[] { "Spooler Stopped", "Audio Running", "Backup Running" });
            Service service = new Service();

            Assert.True(service.IsServiceExisted("spooler"));
            Assert.False(service.IsServiceExisted("NoSuchService"));

            service.ServiceStart("Spooler", new string[0]);
            service.ServiceStop("Audio");
            service.ServiceStart("Backup", new string[0]);

            Assert.Equal(new[] { "Spooler Running", "Audio Stopped", "Backup Running" }, File.ReadAllLines(ServicesFile));
        }
    }
}
