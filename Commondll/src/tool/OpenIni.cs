/*
 * Reads and writes key values in one INI file through the Windows profile-string functions in
 * kernel32. Each instance keeps the path it was made with.
 */
using System.Text;
using System.Runtime.InteropServices;//使用非托管代码必须导入的服务

namespace Commondll.tool
{
    public class OpenIni
    {
        //声明INI文件的写操作函数 WritePrivateProfilleString()[必须有引入命名空间 using System.Runtime.InteropServices;]
        [DllImport("kernel32")]
        public static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        //声明INI文件的读操作函数 GetPrivateProfileString()
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// The INI file of this instance.
        /// </summary>
        private string sPath;

        public OpenIni(string path)
        {
            sPath = path;
        }
        /// <summary>
        /// 写入INI文件
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void Write(string section, string key, string value)
        {
            // section=配置节，key=键名，value=键值，path=路径
            WritePrivateProfileString(section, key, value, sPath);
        }

        /// <summary>
        /// 读取INI文件
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public string ReadValue(string section, string key)
        {
            // 每次从ini中读取多少字节
            System.Text.StringBuilder temp = new System.Text.StringBuilder(5000);
            // section=配置节，key=键名，temp=上面，path=路径
            GetPrivateProfileString(section, key, "", temp, 5000, sPath);
            // A missing file, section or key gives the "" default. Values longer than the
            // 5000-character buffer come back cut short.
            return temp.ToString();
        }
    }
}
