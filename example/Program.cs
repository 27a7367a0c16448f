/*
 * A short example of the two libraries: stores and reads back a school record with DealDB, describes
 * this program's own file as an update record, and prints the backend address.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Commondll;
using UpdateDllFile_xml;

namespace Example
{
    class Program
    {
        static void Main(string[] args)
        {
            DealDB db = new DealDB();
            db.deleteDataDB("SchoolInformation");
            db.addDataDB(new DealDB.data { listid = "1", BBTCode = "BBT-001", SchoolName = "First School", ClassName = "Class 1", IP = "127.0.0.1", NetworkArea = "LAN", TestAddress = "http://localhost/" }, "SchoolInformation");
            DealDB.data school = db.readDataDB("SchoolInformation");
            Console.WriteLine("School " + school.listid + ": " + school.SchoolName + ", " + school.ClassName);
            db.close();

            string file = typeof(Program).Assembly.Location;
            Common.Data update = new Common.Data { version = "1.0", updatestate = "1", listnews = new List<Common.News>() };
            update.listnews.Add(new Common.News { name = Path.GetFileName(file), time = File.GetLastWriteTime(file).ToString(), url = file, md5 = CommonPublic.GetMD5HashFromFile(file) });
            Console.WriteLine("Update " + update.version + ": " + update.listnews[0].name + " md5 " + update.listnews[0].md5);

            Console.WriteLine("Backend: " + test.GetIP());
        }
    }
}
