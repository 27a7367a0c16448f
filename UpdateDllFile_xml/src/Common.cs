/*
 * Nested plain classes model one update record: a Data object holds its version, state and a list
 * of News file entries, all kept as unchecked strings.
 */
using System.Collections.Generic;


namespace UpdateDllFile_xml
{
    /// <summary>
    /// 通用类
    /// </summary>
    public class Common
    {
       #region//实体


        /// <summary>
        /// 更新信息
        /// </summary>
        public class Data
        {
            public string version { get; set; }


            public string updatestate { get; set; }

            /// <summary>
            /// Stays null until assigned, since no list is created by default.
            /// </summary>
            public List<News> listnews { get; set; }

        }

        public class News
        {
            public string name { get; set; }

            public string time { get; set; }

            public string url { get; set; }

            public string md5 { get; set; }

        }


       #endregion
    }
}
