/*
 * Decides whether the client needs an update: ProcessItem downloads and parses an XML document,
 * and getData compares its Version value with the file version of BanBanTong.exe and its
 * UpdateState number with the one in BoardBBT\UIConfig.ini. HttpFileExist separately checks
 * whether a URL answers.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Xml;

namespace Commondll.tool
{
    public class Update
    {
        //FTP路径
        public static string serverurl = "http://192.168.0.68:8080/";

        /// <summary>
        /// 下载并解析XML文档
        /// </summary>
        /// <param name="URL"></param>
        /// <returns></returns>
        public static XmlDocument ProcessItem(string URL)
        {
            WebRequest _webrequest = WebRequest.Create(URL);
            using (WebResponse _webresponse = _webrequest.GetResponse())
            {
                System.IO.Stream stream = _webresponse.GetResponseStream();

                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(stream);


                return xmldoc;
            }
        }

        /// <summary>
        /// 判断网络文件是否存在
        /// </summary>
        /// <param name="fileUrl"></param>
        /// <returns></returns>
        public static bool HttpFileExist(string fileUrl)
        {
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.CreateDefault(new Uri(fileUrl));
                // HEAD asks only for status and headers; a timeout after 1000 ms, an error status
                // (which throws WebException) or a bad URL all give false.
                req.Method = "HEAD";
                req.Timeout = 1000;
                using (HttpWebResponse res = (System.Net.HttpWebResponse)req.GetResponse())
                {
                    return (res.StatusCode == HttpStatusCode.OK);
                }
            }
            catch
            {
                return false;
            }
        }
        public static bool getData(string url)
        {
            string FtpString = Update.ProcessItem(url).InnerXml;
            // For <Version>1.2</Version> the second split piece is 1.2</, and removing </ leaves
            // 1.2; a document without the tag throws here.
            string FtpVersion = Regex.Split(FtpString, "Version>")[1].Replace("</", "");



           
            string currPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string exePath = currPath + "BanBanTong.exe";
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(exePath);
            string newversion = fvi.FileVersion;

            string path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "BoardBBT" + "\\" + "UIConfig.ini";
            OpenIni iniobj = new OpenIni(path);

            // An update is reported only when the versions match exactly and the server's
            // UpdateState is higher; a missing local value counts as 0.
            if (FtpVersion == newversion)
            {
                string updatestate = iniobj.ReadValue("Settings", "UpdateState");
                if (updatestate == "")
                {
                    updatestate = "0";
                }
                // int.Parse throws on non-numeric text on either side instead of returning false.
                if (int.Parse(updatestate) < int.Parse(Regex.Split(FtpString, "UpdateState>")[1].Replace("</", "")))
                {
                    return true;
                }


            }


            return false;
        }



    }
}
