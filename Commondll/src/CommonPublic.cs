/*
 * Static helpers that work independently: ip caches the backend address chosen by test.GetIP,
 * CloseExe kills processes by name, GetMD5HashFromFile hashes a file, DeleteDir removes a
 * folder tree, log appends to a per-day error file, and GetLocalIpAddress and GetTimeStamp report
 * host addresses and a millisecond count. CloseExe, the hash, DeleteDir and log catch their own
 * exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace Commondll
{
    public class CommonPublic
    {
        /// <summary>
        /// Empty until test.GetIP picks an address; any non-empty value is returned from then on,
        /// so assigning it directly overrides the random choice.
        /// </summary>
        public static string ip = "";//服务器后台需要连接的IP地址

        /// <summary>
        /// 关闭指定的EXE文件
        /// </summary>
        /// <param name="pathName"></param>
        public static void CloseExe(string pathName)
        {
            try
            {
                // ProcessName has no .exe suffix, so it is stripped; only processes of exactly
                // that name are killed, and one that can't be killed doesn't stop the others.
                pathName = pathName.Replace(".exe", "");
                Process[] arrayProcess = System.Diagnostics.Process.GetProcesses();
                foreach (Process p in arrayProcess)
                {
                    if (p.ProcessName == pathName)
                    {
                        try
                        {
                            p.Kill();
                        }
                        catch { }
                    }
                }
            }
            catch { }
        }

        #region 获得文件的MD5值
        //获得文件的MD5值 供学生机文件下载客户端使用
        public static String GetMD5HashFromFile(string fileName)
        {
            try
            {
                FileStream file = new FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);
                file.Close();
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < retVal.Length; i++)
                {
                    // Each of the 16 hash bytes becomes two lowercase hex digits, giving a
                    // 32-character string; any failure returns an empty string instead.
                    sb.Append(retVal[i].ToString("x2"));
                }
                return sb.ToString().ToLower();
            }
            catch
            { }
            return "";
        }
        #endregion



        /// <summary>
        /// 删除指定文件夹下所有的文件
        /// </summary>
        /// <param name="file"></param>
        public static void DeleteDir(string file)
        {
            try
            {
                //去除文件夹和子文件的只读属性
                //去除文件夹的只读属性
                System.IO.DirectoryInfo fileInfo = new DirectoryInfo(file);
                fileInfo.Attributes = FileAttributes.Normal & FileAttributes.Directory;
                //去除文件的只读属性
                System.IO.File.SetAttributes(file, System.IO.FileAttributes.Normal);
                //判断文件夹是否还存在
                if (Directory.Exists(file))
                {
                    // File.Exists separates files from folders, and folders are emptied by
                    // recursion first, because Directory.Delete without recursion needs an empty
                    // folder.
                    foreach (string f in Directory.GetFileSystemEntries(file))
                    {
                        if (File.Exists(f))
                        {
                            //如果有子文件删除文件
                            File.SetAttributes(f, FileAttributes.Normal);
                            File.Delete(f);
                          Console.WriteLine(f);
                        }
                        else
                        {
                            //循环递归删除子文件夹
                            DeleteDir(f);
                        }
                    }
                    //删除空文件夹
                    Directory.Delete(file);
                    Console.WriteLine(file);
                }
            }
            catch (Exception ex) // 异常处理
            {
                
                // An exception stops only the current level; the caller's loop goes on with its
                // next entry.
                Console.WriteLine(ex.Message); // 异常信息
            }
        }

        /// <summary>
        /// 存储日志到指定文件夹 log文件夹
        /// </summary>
        /// <param name="name"></param>
        public static void log(string name, string error)
        {
            try
            {

                String fileName;
                // The path is log, then year, month and day without zero padding, under the
                // application base; FileMode.Append creates error.txt when it is absent.
                if (!Directory.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "log//" + DateTime.Now.Year + "//" + DateTime.Now.Month + "//" + DateTime.Now.Day))
                {
                    Directory.CreateDirectory(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "log//" + DateTime.Now.Year + "//" + DateTime.Now.Month + "//" + DateTime.Now.Day);

                }
                fileName = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "log//" + DateTime.Now.Year + "//" + DateTime.Now.Month + "//" + DateTime.Now.Day + "//" + "error.txt";
                using (FileStream stream = new FileStream(fileName, FileMode.Append))
                {
                    using (StreamWriter writer = new StreamWriter(stream))
                    {
                        // Each entry is the current time's default text, then name, then error,
                        // with no separators added.
                        writer.WriteLine(DateTime.Now + name + error);
                    }
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// 获得本地网络IP
        /// </summary>
        /// <param name="netType">指定ip网络类型 InterNetwork InterNetworkV6</param>
        /// <returns>指定网络类型</returns>
        public static List<string> GetLocalIpAddress(string netType)
        {
            string name = System.Net.Dns.GetHostName();
            IPAddress[] ipArr = Dns.GetHostAddresses(name);
            List<string> strIpAddress = new List<string>();
            // An empty netType returns every address; otherwise it must equal an AddressFamily
            // name exactly, such as InterNetwork for IPv4 or InterNetworkV6 for IPv6, and a null
            // or unmatched value gives an empty list.
            if (netType == string.Empty)
            {
                for (int i = 0; i < ipArr.Length; i++)
                {
                    strIpAddress.Add(ipArr[i].ToString());
                }
            }
            else
            {
                for (int i = 0; i < ipArr.Length; i++)
                {
                    if (ipArr[i].AddressFamily.ToString() == netType)
                    {
                        strIpAddress.Add(ipArr[i].ToString());
                    }
                }
            }
            return strIpAddress;
        }
            ///<summary>
            ///获取本地时间戳
            ///</summary>
            ///<param name="time"></param>
            ///<returns></returns>
            public static string GetTimeStamp(System.DateTime time)
            { 
                // The 1970 midnight value is converted to local time, and ticks divided by 10000
                // are milliseconds, so a time one second past that converted value yields 1000.
                DateTime dt1970 = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));  
                return ((time.Ticks - dt1970.Ticks)/10000).ToString();
            }

    }
}
