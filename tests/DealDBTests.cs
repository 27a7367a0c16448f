/*
 * Tests of DealDB on its encrypted file beside the test assembly. Every DealDB shares that file, so
 * these tests stay in one class, which xunit runs one test at a time.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Commondll;
using Xunit;

namespace Tests
{
    public class DealDBTests
    {
        // The test host's ApplicationBase has no trailing separator, so the path is joined as DealDB joins it.
        private static readonly string DbFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "BanBanTong.db";

        private static DealDB.data Process(string id, string name)
        {
            return new DealDB.data { listid = id, ProcessName = name, ProgramName = name + " program", TimeStr = "12:00", TimeNum = id + "0" };
        }

        [Fact]
        public void ANewFileGetsTheTablesAndNeedsThePassword()
        {
            File.Delete(DbFile);
            DealDB db = new DealDB();
            Assert.Equal(0, db.readidDataDB("SchoolInformation"));
            Assert.Equal(0, db.readidDataDB("ComputerParameter"));
            Assert.Equal(0, db.readidDataDB("ProcessNameTime"));
            db.close();

            using (SQLiteConnection plain = new SQLiteConnection("data source=" + DbFile))
            {
                plain.Open();
                Assert.Throws<SQLiteException>(() => new SQLiteCommand("SELECT count(*) FROM sqlite_master", plain).ExecuteScalar());
            }
        }

        [Fact]
        public void ASchoolRecordIsAddedReadAndUpdated()
        {
            DealDB db = new DealDB();
            db.deleteDataDB("SchoolInformation");
            db.addDataDB(new DealDB.data { listid = "1", BBTCode = "B1", SchoolName = "First", ClassName = "C1", IP = "10.0.0.1", NetworkArea = "LAN", TestAddress = "http://t/" }, "SchoolInformation");

            DealDB.data read = db.readDataDB("SchoolInformation");
            Assert.Equal("1", read.listid);
            Assert.Equal("First", read.SchoolName);
            Assert.Equal("http://t/", read.TestAddress);

            db.updateDataDB("1", new DealDB.data { BBTCode = "B2", SchoolName = "Second", ClassName = "C2", IP = "10.0.0.2", NetworkArea = "WAN", TestAddress = "http://u/" }, "SchoolInformation");
            read = db.readDataDB("SchoolInformation");
            Assert.Equal("Second", read.SchoolName);
            Assert.Equal("WAN", read.NetworkArea);
            db.close();
        }

        [Fact]
        public void AFullComputerParameterRowReadsBack()
        {
            DealDB db = new DealDB();
            db.deleteDataDB("ComputerParameter");
            DealDB.data row = new DealDB.data { listid = "1" };
            foreach (var property in typeof(DealDB.data).GetProperties().Where(p => p.Name != "listid"))
            {
                property.SetValue(row, property.Name + " value");
            }
            db.addDataDB(row, "ComputerParameter");

            DealDB.data read = db.readDataDB("ComputerParameter");
            Assert.Equal("1", read.listid);
            Assert.Equal("LocalCurrentTime value", read.LocalCurrentTime);
            Assert.Equal("DownloadRate value", read.DownloadRate);
            Assert.Equal("ComputerParameter1 value", read.ComputerParameter1);
            db.close();
        }

        [Fact]
        public void ProcessRowsAreListedCountedAndDeleted()
        {
            DealDB db = new DealDB();
            db.deleteDataDB("ProcessNameTime");
            db.addDataDB(Process("1", "alpha"), "ProcessNameTime");
            db.addDataDB(Process("3", "beta"), "ProcessNameTime");
            db.addDataDB(Process("2", "gamma"), "ProcessNameTime");

            Assert.Equal(new[] { "alpha", "beta", "gamma" }, db.readListDataDB("ProcessNameTime").Select(d => d.ProcessName).OrderBy(n => n));
            var where = db.readListDataDB("ProcessNameTime", "ProcessName = 'beta'");
            Assert.Equal("beta program", where.Single().ProgramName);
            Assert.Equal("30", where.Single().TimeNum);
            Assert.Equal(3, db.readidDataDB("ProcessNameTime"));
            Assert.Equal(2, db.readidDataDB("ProcessNameTime", "ProcessName = 'gamma'"));

            db.deleteDataDB(new[] { "1", "3" }, "ProcessNameTime");
            Assert.Equal("gamma", db.readListDataDB("ProcessNameTime").Single().ProcessName);
            db.deleteDataDB("ProcessNameTime");
            Assert.Empty(db.readListDataDB("ProcessNameTime"));
            db.close();
        }
    }
}
