/*
 * Holds one network adapter's identity, addresses and traffic figures as strings;
 * ComputerParameter keeps a list of these, one per adapter.
 */
namespace Commondll
{
    /// <summary>
    /// Traffic and rates are text, so callers parse them before doing arithmetic.
    /// </summary>
    public class Adapterinformation
    {
        //网卡名
        public string AdapterName { get; set; }
        //网卡描述
        public string Description { get; set; }
        //MAC地址
        public string MacAddr { get; set; }
        //IP地址
        public string IpAddress { get; set; }
        //IP掩码
        public string IpMask { get; set; }
        //网关
        public string GateAway { get; set; }
        //实时下载流量
        public string InByte { get; set; }
        //实时上传流量
        public string OutByte { get; set; }



        //下载速率
        public string DownloadRate { get; set; }
        //上传速率
        public string UploadRate { get; set; }
    }
}
