using System;

//获得参课通后台网址取代连接ip

namespace Commondll
{
    public class test
    {
        public static string GetIP()
        {
            if (!string.IsNullOrEmpty(CommonPublic.ip))
            {
                return CommonPublic.ip;
            }

            string[] arrIP = {
                                 "server1.backend.example",
                                 "server2.backend.example",
                                 "server3.backend.example",
                                 "server4.backend.example",
                                 "server5.backend.example",
                                 "server6.backend.example",
                                 "server7.backend.example",
                                 "server8.backend.example",
                                 "server9.backend.example",
                                 "server10.backend.example"
                             };
            try
            {
                Random random = new Random();
                // Next excludes its upper bound, so i always indexes the array.
                int i = random.Next(0, arrIP.Length);
                CommonPublic.ip = "http://" + arrIP[i] + ":6070";
            }
            catch (Exception e)
            {
                // Falls back to the first host and records the error through CommonPublic.log.
                CommonPublic.ip = "http://" + arrIP[0] + ":6070";
                CommonPublic.log("随机域名报错：", e.Message);
            }


            return CommonPublic.ip;
        }



    }
}
