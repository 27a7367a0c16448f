using System;
using System.Collections.Generic;

namespace Commondll
{
    /// <summary>
    /// 计算机性能参数类
    /// </summary>
    public class ComputerParameter
    {
        //编号
        public String ID { get; set; }

        //本地当前时间
        public DateTime LocalCurrentTime { get; set; }
        //运行时间
        public String RunTime { get; set; }
        //计算机网卡详细信息
        public List<Adapterinformation> adapterinformation { get; set; }
        //CPU使用量
        public String CpuUsage { get; set; }
        //内存使用量
        public String MemoryUsage { get; set; }
        //学校名
        public String SchoolName { get; set; }
        //班级名
        public String ClassName { get; set; }
        //上行带宽
        public String UP { get; set; }
        //开机到现在总运行时长秒
        public String RunTotalSeconds { get; set; }
        //上传速率最大
        public String UploadMax { get; set; }
        //下载速率最大
        public String DownloadMax { get; set; }
        //下载总带宽
        public String BandwidthDownload { get; set; }
        //上传总带宽
        public String BandwidthUpload { get; set; }
        //最多的进程名数据
        public String JBInformation { get; set; }
        //CPU信息
        public String CPUInformation { get; set; }
        //内存信息
        public String NCInformation { get; set; }
        //硬盘信息
        public String YPInformation { get; set; }
        //声卡设备信息
        public String PMInformation { get; set; }
        //集控端口信息
        public String JKInformation { get; set; }
        //摄像头设备信息
        public String SXTInformation { get; set; }
        //状态汇报上报时间yyMMDDHHmmSS  期望：1409223839
        public String ReportTime { get; set; }
        //是否缓存联网
        public String ComputerParameter1 { get; set; }
    }
}
