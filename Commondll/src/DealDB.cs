/*
 * Keeps school details, computer statistics and process-usage records in three tables of one
 * password-protected SQLite file next to the application, and runs insert, read, update and delete
 * calls on them. A single data object carries the values for every table, and the table name
 * passed to each method picks which of its properties are used. The constructor must run first,
 * because it opens the one SqLiteHelper that every other method uses and creates the tables when
 * the file is new. Writes are serialized by a per-instance lock, and close ends the connection for
 * good.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data.SQLite;

namespace Commondll
{
    public class DealDB
    {
        /// <summary>
        /// One flat record shared by all three tables, with every value held as a string, numbers
        /// included. Each table reads or writes only its own group of properties; the others stay
        /// null.
        /// </summary>
        public class data
        {
            /*****************************学校信息*************************************/
            public string listid { get; set; }
            public string BBTCode { get; set; }
            public string SchoolName { get; set; }
            public string ClassName { get; set; }
            public string IP { get; set; }
            public string NetworkArea { get; set; }
            public string TestAddress { get; set; }
            public string SchoolInformation1 { get; set; }
            public string SchoolInformation2 { get; set; }
            public string SchoolInformation3 { get; set; }
            /*****************电脑参数***************************************************/
            public string LocalCurrentTime { get; set; }
            public string RunTime { get; set; }
            public string MemoryUsage { get; set; }
            public string CpuUsage { get; set; }
            public string UP { get; set; }
            public string AdapterName { get; set; }
            public string Description { get; set; }
            public string GateAway { get; set; }
            public string InByte { get; set; }
            public string OutByte { get; set; }
            //MAC地址
            public string MacAddr { get; set; }
            //IP地址
            public string IpAddress { get; set; }
            //子网掩码
            public string IpMask { get; set; }
            //上行速率
            public string UploadRate { get; set; }
            //下行速率

            public string DownloadRate { get; set; }

            public string TimeNumber { get; set; }

            public string UploadMax { get; set; }

            public string DownloadMax { get; set; }

            public string BandwidthDownload { get; set; }

            public string BandwidthUpload { get; set; }

            public string JBInformation { get; set; }

            public string CPUInformation { get; set; }

            public string NCInformation { get; set; }

            public string YPInformation { get; set; }

            public string PMInformation { get; set; }

            public string JKInformation { get; set; }

            public string SXTInformation { get; set; }

            public string ReportTime { get; set; }

            public string ComputerParameter1 { get; set; }

            public string ComputerParameter2 { get; set; }

            public string ComputerParameter3 { get; set; }

            public string ComputerParameter4 { get; set; }

            public string ComputerParameter5 { get; set; }

            public string ComputerParameter6 { get; set; }
            /****************************进程记录************************************/
            public string ProcessName { get; set; }
            public string ProgramName { get; set; }
            public string TimeStr { get; set; }
            public string TimeNum { get; set; }
            public string ProcessNameTime1 { get; set; }
            public string ProcessNameTime2 { get; set; }
            public string ProcessNameTime3 { get; set; }
        }
        /// <summary>
        /// The only connection helper; it is assigned in the constructor and never replaced, so
        /// every method after close works on the closed helper.
        /// </summary>
        SqLiteHelper sql;
        public string url = string.Empty;
        /// <summary>
        /// Starts as a bare file name; the constructor turns it into a full path under the
        /// application's base folder.
        /// </summary>
        public string SQLITE = "BanBanTong.db";
        /// <summary>
        /// Given to the helper on every open, so it must match the password the existing database
        /// file was created with.
        /// </summary>
        public string PWD = "DB_PASSWORD_PLACEHOLDER";
        /// <summary>
        /// Per-instance lock: two DealDB objects on the same file don't block each other.
        /// </summary>
        private Object Lock = new Object();
        public DealDB()
        {
            // ApplicationBase normally ends with a directory separator, so plain concatenation
            // gives a path such as the base folder followed by BanBanTong.db.
            SQLITE = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + SQLITE;

            // The schema is created only when the file is missing. An existing file is assumed to
            // already hold all three tables, and a file without them makes later reads and writes
            // fail.
            if (!File.Exists(SQLITE))
            {
                // The helper has to be assigned before the CreateTable calls below, which use it.
                // Each table keys its rows by listid declared as INTEGER NOT NULL unique, so
                // inserting a listid that already exists is rejected by SQLite.
                sql = new SqLiteHelper("data source=" + SQLITE, PWD);

                //创建电脑参数数据表
                sql.CreateTable("ComputerParameter", new string[] { "listid", "LocalCurrentTime", "RunTime", "MemoryUsage", "CpuUsage", "UP", "AdapterName", "Description", "GateAway", "InByte", "OutByte", "MacAddr", "IpAddress", "IpMask", "UploadRate", "DownloadRate", "TimeNumber", "UploadMax", "DownloadMax", "BandwidthDownload", "BandwidthUpload", "JBInformation", "CPUInformation", "NCInformation", "YPInformation", "PMInformation", "JKInformation", "SXTInformation", "ReportTime", "ComputerParameter1", "ComputerParameter2", "ComputerParameter3", "ComputerParameter4", "ComputerParameter5", "ComputerParameter6" }, new string[] { "INTEGER NOT NULL unique", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT" });

                //创建学校信息表
                sql.CreateTable("SchoolInformation", new string[] { "listid", "BBTCode", "SchoolName", "ClassName", "IP", "NetworkArea", "TestAddress", "SchoolInformation1", "SchoolInformation2", "SchoolInformation3" }, new string[] { "INTEGER NOT NULL unique", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT" });

                //创建进程表
                sql.CreateTable("ProcessNameTime", new string[] { "listid", "ProcessName", "ProgramName", "TimeStr", "TimeNum", "ProcessNameTime1", "ProcessNameTime2", "ProcessNameTime3" }, new string[] { "INTEGER NOT NULL unique", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT", "TEXT" });
            }
            else
            {
                sql = new SqLiteHelper("data source=" + SQLITE, PWD);
            }
        }


        /// <summary>
        /// 加入记录
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="TABLE"></param>
        public void addDataDB(data dt, string TABLE)
        {
            // Holding the lock makes inserts and updates from different threads on this instance
            // run one after another; reads don't take it.
            lock (Lock)
            {
                // Table names are compared exactly and case-sensitively; any name other than the
                // first two falls through to the process-record layout.
                if (TABLE == "ComputerParameter")
                {
                    // No column names are passed, so the 35 values must stay in the same order as
                    // the columns created in the constructor. The caller supplies listid;
                    // readidDataDB(TABLE) returns the current highest, so existing ids 1, 2 and 5
                    // give 5, and 6 is unused.
                    sql.InsertValues(TABLE, new string[] { dt.listid, dt.LocalCurrentTime, dt.RunTime, dt.MemoryUsage,dt.CpuUsage,
                                         dt.UP,dt.AdapterName,dt.Description,dt.GateAway,dt.InByte,dt.OutByte,dt.MacAddr,
                                         dt.IpAddress,dt.IpMask,dt.UploadRate,dt.DownloadRate,dt.TimeNumber,dt.UploadMax,dt.DownloadMax,
                                         dt.BandwidthDownload,dt.BandwidthUpload,dt.JBInformation,dt.CPUInformation,dt.NCInformation,dt.YPInformation,
                                         dt.PMInformation,dt.JKInformation,dt.SXTInformation,dt.ReportTime,dt.ComputerParameter1,dt.ComputerParameter2,
                                         dt.ComputerParameter3,dt.ComputerParameter4,dt.ComputerParameter5,dt.ComputerParameter6});
                }
                else if (TABLE == "SchoolInformation")
                {
                    // The ten values follow the SchoolInformation column order: listid, the six
                    // named fields, then the three spare fields.
                    sql.InsertValues(TABLE, new string[] { dt.listid, dt.BBTCode, dt.SchoolName, dt.ClassName, dt.IP, dt.NetworkArea, dt.TestAddress, dt.SchoolInformation1, dt.SchoolInformation2, dt.SchoolInformation3 });
                }
                else
                {
                    // Serves ProcessNameTime and any other unmatched name, in that table's column
                    // order.
                    sql.InsertValues(TABLE, new string[] { dt.listid, dt.ProcessName, dt.ProgramName, dt.TimeStr, dt.TimeNum, dt.ProcessNameTime1, dt.ProcessNameTime2, dt.ProcessNameTime3 });
                }
            }
        }




        /// <summary>
        /// 读取最新的ID
        /// </summary>
        /// <returns></returns>
        public Int64 readidDataDB(string TABLE)
        {
            // new Int64() is 0, which is what comes back when no row matches, such as an empty
            // table.
            Int64 resultlistid = new Int64();
            // Sorting by listid descending puts the largest id first. With ids 1, 3 and 7, the
            // first row read holds 7.
            SQLiteDataReader read1 = sql.ReadFullTable(TABLE, "1=1 order by listid desc");
            while (read1.Read())
            {
                resultlistid = read1.GetInt64(read1.GetOrdinal("listid"));
                // Only the first row is needed, so the loop stops after one read.
                break;
            }
            read1.Close();
            return resultlistid;
        }

        /// <summary>
        /// 读取最新的ID
        /// </summary>
        /// <returns></returns>
        public Int64 readidDataDB(string TABLE, string condition)
        {
            // The caller's condition controls both the filtering and the row order. Without an
            // ORDER BY, the row that comes first is up to SQLite, not necessarily the newest.
            Int64 resultlistid = new Int64();
            SQLiteDataReader read1 = sql.ReadFullTable(TABLE, condition);
            while (read1.Read())
            {
                resultlistid = read1.GetInt64(read1.GetOrdinal("listid"));
                break;
            }
            read1.Close();
            return resultlistid;
        }

        /// <summary>
        /// 读取数据库里面所有
        /// </summary>
        /// <param name="TABLE"></param>
        /// <returns></returns>
        public data readDataDB(string TABLE)
        {
            // Always reads only the row with listid 1. If that row is missing, an object with
            // every property null is returned.
            data resultdata = new data();
            SQLiteDataReader read1 = sql.ReadFullTable(TABLE, "listid=1");
            while (read1.Read())
            {
                // The exact name ComputerParameter picks the statistics columns; every other name
                // is read with the school-information columns.
                if (TABLE == "ComputerParameter")
                {
                    // listid is read as a 32-bit integer and turned into text to fit the
                    // string-only record.
                    resultdata.listid = read1.GetInt32(read1.GetOrdinal("listid")).ToString();
                    // GetString throws on a NULL column, so every column read here must hold text
                    // in row 1.
                    resultdata.LocalCurrentTime = read1.GetString(read1.GetOrdinal("LocalCurrentTime"));
                    resultdata.RunTime = read1.GetString(read1.GetOrdinal("RunTime"));
                    resultdata.MemoryUsage = read1.GetString(read1.GetOrdinal("MemoryUsage"));
                    resultdata.CpuUsage = read1.GetString(read1.GetOrdinal("CpuUsage"));
                    resultdata.UP = read1.GetString(read1.GetOrdinal("UP"));
                    resultdata.AdapterName = read1.GetString(read1.GetOrdinal("AdapterName"));
                    resultdata.Description = read1.GetString(read1.GetOrdinal("Description"));
                    resultdata.GateAway = read1.GetString(read1.GetOrdinal("GateAway"));
                    resultdata.InByte = read1.GetString(read1.GetOrdinal("InByte"));
                    resultdata.OutByte = read1.GetString(read1.GetOrdinal("OutByte"));
                    resultdata.MacAddr = read1.GetString(read1.GetOrdinal("MacAddr"));
                    resultdata.IpAddress = read1.GetString(read1.GetOrdinal("IpAddress"));
                    resultdata.IpMask = read1.GetString(read1.GetOrdinal("IpMask"));
                    resultdata.DownloadRate = read1.GetString(read1.GetOrdinal("DownloadRate"));
                    resultdata.UploadRate = read1.GetString(read1.GetOrdinal("UploadRate"));
                    resultdata.TimeNumber = read1.GetString(read1.GetOrdinal("TimeNumber"));
                    resultdata.UploadMax = read1.GetString(read1.GetOrdinal("UploadMax"));
                    resultdata.DownloadMax = read1.GetString(read1.GetOrdinal("DownloadMax"));
                    resultdata.BandwidthDownload = read1.GetString(read1.GetOrdinal("BandwidthDownload"));
                    resultdata.BandwidthUpload = read1.GetString(read1.GetOrdinal("BandwidthUpload"));
                    resultdata.JBInformation = read1.GetString(read1.GetOrdinal("JBInformation"));
                    resultdata.CPUInformation = read1.GetString(read1.GetOrdinal("CPUInformation"));
                    resultdata.NCInformation = read1.GetString(read1.GetOrdinal("NCInformation"));
                    resultdata.YPInformation = read1.GetString(read1.GetOrdinal("YPInformation"));
                    resultdata.PMInformation = read1.GetString(read1.GetOrdinal("PMInformation"));
                    resultdata.JKInformation = read1.GetString(read1.GetOrdinal("JKInformation"));
                    resultdata.SXTInformation = read1.GetString(read1.GetOrdinal("SXTInformation"));
                    resultdata.ReportTime = read1.GetString(read1.GetOrdinal("ReportTime"));
                    // Only the first of the six spare ComputerParameter fields is read back;
                    // fields 2 to 6 stay null.
                    resultdata.ComputerParameter1 = read1.GetString(read1.GetOrdinal("ComputerParameter1"));
                }
                else
                {
                    // Reached for SchoolInformation. A process table passed here has none of these
                    // columns, so GetOrdinal throws. The three spare school fields are not read
                    // back.
                    resultdata.listid = read1.GetInt32(read1.GetOrdinal("listid")).ToString();
                    resultdata.BBTCode = read1.GetString(read1.GetOrdinal("BBTCode"));
                    resultdata.SchoolName = read1.GetString(read1.GetOrdinal("SchoolName"));
                    resultdata.ClassName = read1.GetString(read1.GetOrdinal("ClassName"));
                    resultdata.IP = read1.GetString(read1.GetOrdinal("IP"));
                    resultdata.NetworkArea = read1.GetString(read1.GetOrdinal("NetworkArea"));
                    resultdata.TestAddress = read1.GetString(read1.GetOrdinal("TestAddress"));
                }
            }
            read1.Close();
            return resultdata;
        }

        /// <summary>
        /// 读取数据库里面部分
        /// </summary>
        /// <param name="TABLE"></param>
        /// <returns></returns>
        public List<data> readListDataDB(string TABLE)
        {
            // Collects every row; each row becomes a new data object carrying only ProcessName,
            // ProgramName, TimeNum and TimeStr.
            List<data> result = new List<data>();
            // "1=1" matches every row, so the whole table comes back in SQLite's default order.
            SQLiteDataReader read1 = sql.ReadFullTable(TABLE, "1=1");
            while (read1.Read())
            {
                data resultdata = new data();
                int resultlistid = read1.GetInt32(read1.GetOrdinal("listid"));
                // Each of these columns must hold text, since GetString throws on NULL.
                resultdata.ProcessName = read1.GetString(read1.GetOrdinal("ProcessName"));
                resultdata.ProgramName = read1.GetString(read1.GetOrdinal("ProgramName"));
                resultdata.TimeNum = read1.GetString(read1.GetOrdinal("TimeNum"));
                resultdata.TimeStr = read1.GetString(read1.GetOrdinal("TimeStr"));
                result.Add(resultdata);
            }
            read1.Close();
            return result;
        }


        /// <summary>
        /// 读取数据库里面部分
        /// </summary>
        /// <param name="TABLE"></param>
        /// <returns></returns>
        public List<data> readListDataDB(string TABLE, string where)
        {
            List<data> result = new List<data>();
            // The where text reaches the helper unchanged, so it must already be valid SQL for
            // this table, including any ORDER BY.
            SQLiteDataReader read1 = sql.ReadFullTable(TABLE, where);
            while (read1.Read())
            {
                data resultdata = new data();
                int resultlistid = read1.GetInt32(read1.GetOrdinal("listid"));
                resultdata.ProcessName = read1.GetString(read1.GetOrdinal("ProcessName"));
                resultdata.ProgramName = read1.GetString(read1.GetOrdinal("ProgramName"));
                resultdata.TimeNum = read1.GetString(read1.GetOrdinal("TimeNum"));
                resultdata.TimeStr = read1.GetString(read1.GetOrdinal("TimeStr"));
                result.Add(resultdata);
            }
            read1.Close();
            return result;
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="dt"></param>
        public void updateDataDB(String key,data dt, string TABLE)
        {
            // Shares the insert lock, so an update never overlaps an insert on the same instance.
            lock (Lock)
            {
                if (TABLE == "ComputerParameter")
                {
                    // Column names and values are parallel arrays paired by index, so adding a
                    // column means adding it at the same position in both. listid is not in the
                    // list, so the row's key never changes. The row is picked by listid = key; a
                    // key with no row updates nothing.
                    sql.UpdateValues(TABLE, new string[] { "LocalCurrentTime", "RunTime", "MemoryUsage", "CpuUsage", "UP", "AdapterName", "Description", "GateAway", "InByte", "OutByte", "MacAddr", "IpAddress", "IpMask", "UploadRate", "DownloadRate", "TimeNumber", "UploadMax", "DownloadMax", "BandwidthDownload", "BandwidthUpload", "JBInformation", "CPUInformation", "NCInformation", "YPInformation", "PMInformation", "JKInformation", "SXTInformation", "ReportTime", "ComputerParameter1", "ComputerParameter2", "ComputerParameter3", "ComputerParameter4", "ComputerParameter5", "ComputerParameter6" }, new string[] { dt.LocalCurrentTime, dt.RunTime, dt.MemoryUsage, dt.CpuUsage, dt.UP, dt.AdapterName, dt.Description, dt.GateAway, dt.InByte, dt.OutByte, dt.MacAddr, dt.IpAddress, dt.IpMask, dt.UploadRate, dt.DownloadRate, dt.TimeNumber, dt.UploadMax, dt.DownloadMax, dt.BandwidthDownload, dt.BandwidthUpload, dt.JBInformation, dt.CPUInformation, dt.NCInformation, dt.YPInformation, dt.PMInformation, dt.JKInformation, dt.SXTInformation, dt.ReportTime, dt.ComputerParameter1, dt.ComputerParameter2, dt.ComputerParameter3, dt.ComputerParameter4, dt.ComputerParameter5, dt.ComputerParameter6 }, "listid", key, "=");
                }
                else if (TABLE == "SchoolInformation")
                {
                    // Only the nine non-key school columns are rewritten; a null property is
                    // handed to the helper as null for its column.
                    sql.UpdateValues(TABLE, new string[] { "BBTCode", "SchoolName", "ClassName", "IP", "NetworkArea", "TestAddress", "SchoolInformation1", "SchoolInformation2", "SchoolInformation3" }, new string[] { dt.BBTCode, dt.SchoolName, dt.ClassName, dt.IP, dt.NetworkArea, dt.TestAddress, dt.SchoolInformation1, dt.SchoolInformation2, dt.SchoolInformation3 }, "listid", key, "=");
                }
                else
                {
                    // The order here differs from the insert (TimeNum comes before TimeStr), which
                    // is harmless because each value is paired with its name.
                    sql.UpdateValues(TABLE, new string[] { "ProcessName", "ProgramName", "TimeNum", "TimeStr", "ProcessNameTime1", "ProcessNameTime2", "ProcessNameTime3" }, new string[] { dt.ProcessName, dt.ProgramName, dt.TimeNum, dt.TimeStr, dt.ProcessNameTime1, dt.ProcessNameTime2, dt.ProcessNameTime3 }, "listid", key, "=");
                }
            }
        }


        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="id"></param>
        public void deleteDataDB(String[] id, string TABLE)
        {
            // The one "=" operator goes with the one listid column; the id array supplies the
            // values to compare against.
            String[] operations = { "=" };
            sql.DeleteValuesOR(TABLE, new string[] { "listid" }, id, operations);
        }


        public void deleteDataDB(String TABLE)
        {
            // Only the table name is given, with no columns, values or operators.
            sql.DeleteValuesOR(TABLE);
        }

        /// <summary>
        /// Call once, when the object is no longer needed; nothing here reopens the connection.
        /// </summary>
        public void close()
        {
            sql.CloseConnection();
        }

    }
}
