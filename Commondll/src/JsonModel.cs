/*
 * Defines plain data classes for JSON exchanged with the backend: uploadBandWidth carries a
 * device's addresses, version, hardware description (deviceinformation and its item lists) and
 * process names, uploadNetwork carries periodic load and per-process times, and the *Json classes
 * are reply envelopes. Every envelope shares code, message, timestamp and success and differs only
 * in the type of data. The classes hold no logic; renaming a property changes the key any
 * name-based serializer reads or writes.
 */
using System;
using System.Collections.Generic;

namespace Commondll
{
    /// <summary>
    /// Most values, including bandWidth and timestamp, are strings, so callers format numbers
    /// themselves before assigning them.
    /// </summary>
    public class uploadBandWidth
    {
        //带宽
        public string bandWidth { get; set; }
        //设备ID
        public string clid { get; set; }
        //内网ip
        public string innerIp { get; set; }
        //mac地址
        public string macAddr { get; set; }
        //外网ip
        public string outerIp { get; set; }

        public string timestamp { get; set; }
        //是否联网
        public string isCityNet { get; set; }


        public deviceinformation deviceinformation { get; set; }

        public String version { get; set; }

        //进程名
        public List<ProcessName> listProcessName { get; set; }
    }
    /// <summary>
    /// Each hardware category is a list, so a machine with several CPUs, disks or devices reports
    /// one item per unit; osversion and isactive are single strings.
    /// </summary>
    public class deviceinformation
    {
        //cpu信息
        public List<CpuinformationItem> cpuinformation { get; set; }
        //内存信息
        public List<MemoryinformationItem> memoryinformation { get; set; }
        //显卡信息
        public List<DisplaycardinformationItem> displaycardinformation { get; set; }
        //硬盘信息
        public List<DiskinformationItem> diskinformation { get; set; }
        //声卡信息
        public List<SounddeviceItem> sounddevice { get; set; }
        //音频设备
        public List<AudiodeviceItem> audiodevice { get; set; }
        //视频设备
        public List<VideodeviceItem> videodevice { get; set; }
        //操作系统
        public string osversion { get; set; }
        public string isactive { get; set; }
    }
    /// <summary>
    /// Counts and frequency stay strings, so their units are whatever text the caller puts in.
    /// </summary>
    public class CpuinformationItem
    {
        //cpu物理个数
        public string cpu_num { get; set; }
        //cpu逻辑个数
        public string cpu_logical_num { get; set; }
        //cpu频率
        public string cpu_freq { get; set; }
        //cpu类型
        public string cpu_type { get; set; }
    }
    public class MemoryinformationItem
    {
        //物理内存
        public string physical_memory { get; set; }
        //虚拟内存
        public string virtual_memory { get; set; }
    }
    public class DisplaycardinformationItem
    {
        //关键字
        public string id { get; set; }
        //显卡名
        public string displaycard_name { get; set; }
        //显存
        public string displaycard_video_memory { get; set; }

    }
    /// <summary>
    /// One item per drive letter, with total and free space kept as text.
    /// </summary>
    public class DiskinformationItem
    {
        //盘符
        public string hard_symbol { get; set; }
        //总存储
        public string totalbytes { get; set; }
        //剩余存储
        public string freebytes { get; set; }
    }
    public class SounddeviceItem
    {
        //关键字
        public string id { get; set; }
        //声卡名
        public string name { get; set; }
    }
    public class AudiodeviceItem
    {
        //关键字
        public string id { get; set; }
        //音频设备名
        public string name { get; set; }
    }
    public class VideodeviceItem
    {
        //关键字
        public string id { get; set; }
        //视频设备名
        public string name { get; set; }
    }
    /// <summary>
    /// 进程状态类
    /// </summary>
    public class uploadNetwork
    {
        //设备ID
        public string clid { get; set; }
        //cpu状态
        public int cpu { get; set; }
        //下载速度
        public string downloadSpeed { get; set; }
        //内网ip
        public string innerIp { get; set; }
        //mac地址
        public string macAddr { get; set; }
        //内存状态
        public int memeory { get; set; }
        //外网ip
        public string outerIp { get; set; }
        //运行时间
        public string runTime { get; set; }
        //上报时间
        public string timestamp { get; set; }
        //上传速度
        public string uploadSpeed { get; set; }
        //外网状态
        public string outIpStatus { get; set; }
        //进程时间列表
        public List<ProcessNameTime> processNameTimelist { get; set; }
    }
    /// <summary>
    /// Holds the same duration twice, timeStr as display text and timeNum as whole seconds, so both
    /// must be set from one source to stay consistent.
    /// </summary>
    public class ProcessNameTime
    {
        //进程名
        public string processName { get; set; }
        //程序名
        public string programName { get; set; }
        //时间
        public String timeStr { get; set; }
        //时间秒数
        public int timeNum { get; set; }
    }
    /// <summary>
    /// Bandwidth values are int here, unlike the string bandWidth in uploadBandWidth.
    /// </summary>
    public class getBandWidth
    {
        public int UpBandWidth { get; set; }

        public int DownBandWidth { get; set; }
    }
    /// <summary>
    /// Settings payload of GetLoadJson; the delays and outIpStatus are ints while the push flags
    /// are strings, and processList holds plain names rather than ProcessName objects.
    /// </summary>
    public class GetLoadJsonData
    {
        public string schoolName { get; set; }
        public string className { get; set; }
        public string outerIp { get; set; }
        public int outIpStatus { get; set; }
        public string speedTestServer { get; set; }
        public string powerOnPush { get; set; }
        public int powerOnDelay { get; set; }
        public string halfHourPush { get; set; }
        public int halfHourDelay { get; set; }
        public List<string> processList { get; set; }
        public string wsAddress { get; set; }
        public int centerControlRequest { get; set; }
    }
    /// <summary>
    /// success is a string, not a bool, so callers compare its text; code is the numeric status.
    /// </summary>
    public class GetLoadJson
    {
        public int code { get; set; }
        public string message { get; set; }
        public string timestamp { get; set; }
        public GetLoadJsonData data { get; set; }
        public string success { get; set; }
    }
    public class GetProcessNameJson
    {
        public int code { get; set; }
        public string message { get; set; }
        public string timestamp { get; set; }
        public ProcessNameData data { get; set; }
        public string success { get; set; }
    }
    /// <summary>
    /// Wraps the list in an object, so the reply's data field is an object holding processNameList
    /// rather than a bare array.
    /// </summary>
    public class ProcessNameData
    {
        public List<ProcessName> processNameList { get; set; }
    }
    /// <summary>
    /// Shared by this reply and uploadBandWidth.listProcessName, so the same item shape serves
    /// incoming and outgoing lists.
    /// </summary>
    public class ProcessName
    {
        public string processName { get; set; }
    }
    /// <summary>
    /// Here data is a single int instead of an object.
    /// </summary>
    public class RefreshJson
    {
        public int code { get; set; }
        public string message { get; set; }
        public string timestamp { get; set; }
        public int data { get; set; }
        public string success { get; set; }
    }
    /// <summary>
    /// Here data is an array of data items, each naming a clid, an action and an attr as strings.
    /// </summary>
    public class ShutDownJson
    {
        public int code { get; set; }
        public string message { get; set; }
        public string timestamp { get; set; }
        public data[] data { get; set; }
        public string success { get; set; }
    }
    public class data
    {
        public string clid { get; set; }
        public string action { get; set; }
        public string attr { get; set; }
    }
}
