/*
 * Lists present disk devices whose interface path shows they are on USB, parses vendor ID, product
 * ID and serial out of that path, and pairs each device with a drive letter. GetUsbStorageDevices
 * walks the disk interfaces through SetupAPI, lowercases each device path, filters it by prefix,
 * runs it through two regular expressions and asks GetDriveLetterForDevice for a letter.
 * usb_disk_demo only prints the resulting list to the console. Every value comes from the path
 * text, not from registry properties, so the friendly name is the trimmed path itself.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;

public class UsbDevice
{
    // 枚举设备操作常量
    private const uint DIGCF_PRESENT = 0x00000002;
    private const uint DIGCF_DEVICEINTERFACE = 0x00000010;

    // 磁盘类的 GUID (所有存储设备，包括 U 盘都属于这个类)
    private static Guid GUID_DEVINTERFACE_DISK = new Guid("53f56307-b6bf-11d0-94f2-00a0c91efb8b");

    #region P/Invoke 声明 (调用 Windows API)

    [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern IntPtr SetupDiGetClassDevs(ref Guid ClassGuid, string Enumerator, IntPtr hwndParent, uint Flags);

    [DllImport("setupapi.dll", SetLastError = true)]
    private static extern bool SetupDiEnumDeviceInterfaces(IntPtr DeviceInfoSet, IntPtr DeviceInfoData, ref Guid InterfaceClassGuid, uint MemberIndex, ref SP_DEVICE_INTERFACE_DATA DeviceInterfaceData);

    [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool SetupDiGetDeviceInterfaceDetail(IntPtr DeviceInfoSet, ref SP_DEVICE_INTERFACE_DATA DeviceInterfaceData, IntPtr DeviceInterfaceDetailData, uint DeviceInterfaceDetailDataSize, ref uint RequiredSize, ref SP_DEVINFO_DATA DeviceInfoData);

    [DllImport("setupapi.dll", SetLastError = true)]
    private static extern bool SetupDiDestroyDeviceInfoList(IntPtr DeviceInfoSet);

    // 引入 kernel32.dll 的底层接口，用于将物理卷路径转换为逻辑盘符
    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern uint QueryDosDevice(string lpDeviceName, StringBuilder lpTargetPath, int ucchMax);

    #endregion

    #region 结构体定义

    /// <summary>
    /// Read-back view of the detail buffer: a 4-byte cbSize, then the path. SizeConst caps the path
    /// at 255 characters plus terminator, so longer paths come back cut short.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct SP_DEVICE_INTERFACE_DETAIL_DATA
    {
        public uint cbSize;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string DevicePath;
    }

    public struct SP_DEVICE_INTERFACE_DATA
    {
        public uint cbSize;
        public Guid InterfaceClassGuid;
        public uint Flags;
        private IntPtr Reserved;
    }

    public struct SP_DEVINFO_DATA
    {
        public uint cbSize;
        public Guid ClassGuid;
        public uint DevInst;
        public IntPtr Reserved;
    }

    #endregion

    /// <summary>
    /// 存储 USB 设备的详细信息
    /// </summary>
    public class DeviceInfo
    {
        /// <summary>
        /// Stored lowercased, because every later match is made against lowercase text.
        /// </summary>
        public string DevicePath { get; internal set; }   // 底层的系统路径
        /// <summary>
        /// Empty when no logical drive matched the path.
        /// </summary>
        public string DriveLetter { get; internal set; }  // 对应的盘符，如 "E:\"
        public string FriendlyName { get; internal set; } // 见名知意的名称
        public string VendorID { get; internal set; }
        public string ProductID { get; internal set; }
        /// <summary>
        /// Taken from the path and uppercased, like VendorID and ProductID. It is empty when
        /// neither pattern matched.
        /// </summary>
        public string SerialNumber { get; internal set; } // 硬件唯一序列号
    }
  
    private void usb_disk_demo()
    {
        Console.WriteLine("正在查找 USB 存储设备...");
        Console.WriteLine("这可能需要几秒钟，请稍候...");

        // 耗时长的多设备枚举操作
        List<DeviceInfo> usbDrives = GetUsbStorageDevices();

        if (usbDrives.Count == 0)
        {
            Console.WriteLine("没有找到任何 USB 存储设备。");
        }
        else
        {
            Console.WriteLine($"找到 {usbDrives.Count} 个 USB 存储设备。");
            Console.WriteLine("-------------------------------------");

            // 设备信息打印循环
            foreach (var drive in usbDrives)
            {
                Console.WriteLine($"设备路径: {drive.DevicePath}");
                Console.WriteLine($"盘符    : {drive.DriveLetter}");
                Console.WriteLine($"VID     : {drive.VendorID}");
                Console.WriteLine($"PID     : {drive.ProductID}");
                Console.WriteLine($"序列号  : {drive.SerialNumber}");
                Console.WriteLine($"友好名称: {drive.FriendlyName}");
                Console.WriteLine("-------------------------------------");
            }
        }
    }

    /// <summary>
    /// 扫描并返回系统中所有连接的 USB 存储设备
    /// </summary>
    /// <returns>包含 USB 设备信息的列表</returns>
    public static List<DeviceInfo> GetUsbStorageDevices()
    {
        List<DeviceInfo> deviceList = new List<DeviceInfo>();

        // 1. 获取包含磁盘设备接口的设备信息集 (参数18转为十六进制即 0x12)
        IntPtr hDevInfo = SetupDiGetClassDevs(ref GUID_DEVINTERFACE_DISK, null, IntPtr.Zero, DIGCF_PRESENT | DIGCF_DEVICEINTERFACE);
        if (hDevInfo == IntPtr.Zero) return deviceList;

        try
        {
            uint memberIndex = 0;
            SP_DEVICE_INTERFACE_DATA interfaceData = new SP_DEVICE_INTERFACE_DATA();
            // Set once before enumeration. The same struct is reused for every member index.
            interfaceData.cbSize = (uint)Marshal.SizeOf(interfaceData);

            // 2. 遍历系统中所有已安装（插入）的磁盘类设备
            while (SetupDiEnumDeviceInterfaces(hDevInfo, IntPtr.Zero, ref GUID_DEVINTERFACE_DISK, memberIndex, ref interfaceData))
            {
                uint requiredSize = 0;
                SP_DEVINFO_DATA devInfoData = new SP_DEVINFO_DATA();
                devInfoData.cbSize = (uint)Marshal.SizeOf(devInfoData);

                // 第一次调用获取所需缓冲区大小
                SetupDiGetDeviceInterfaceDetail(hDevInfo, ref interfaceData, IntPtr.Zero, 0, ref requiredSize, ref devInfoData);

                // Zero means the size query failed. The interface is then skipped, but the index
                // still advances.
                if (requiredSize > 0)
                {
                    IntPtr detailDataBuffer = Marshal.AllocHGlobal((int)requiredSize);
                    // 必须手动设置 cbSize，针对不同位数操作系统有微调 (x86是6, x64是8)
                    // 设置写入的值为 x86:6 / x64:8，不使用 UIntPtr.Size
                    uint cbSize = (IntPtr.Size == 8) ? (uint)Marshal.SizeOf(typeof(IntPtr)) : (uint)(Marshal.SizeOf(typeof(int)) + 2);
                    Marshal.WriteInt32(detailDataBuffer, (int)cbSize);

                    if (SetupDiGetDeviceInterfaceDetail(hDevInfo, ref interfaceData, detailDataBuffer, requiredSize, ref requiredSize, ref devInfoData))
                    {
                        // 提取获取到的设备文件路径
                        SP_DEVICE_INTERFACE_DETAIL_DATA detailData = (SP_DEVICE_INTERFACE_DETAIL_DATA)Marshal.PtrToStructure(detailDataBuffer, typeof(SP_DEVICE_INTERFACE_DETAIL_DATA));
                        // Lowercased once, so the prefix test, both patterns and the drive-letter
                        // search all see lowercase text. Paths that start with neither the usbstor
                        // nor the usb prefix are left out of the list.
                        string devPath = detailData.DevicePath.ToLower();

                        // 3. 筛选出属于 USB 总线的存储设备 (usbstor 或 usb)
                        if (devPath.StartsWith("\\\\?\\usbstor#") || devPath.StartsWith("\\\\?\\usb#"))
                        {
                            // 使用正则解析 VID, PID 和 序列号
                            Match match = Regex.Match(devPath, @"(vid|ven)_([0-9a-f]{4})&(pid|prod)_([0-9a-f]{4})(?:&.+?)*?#(.+?)#{", RegexOptions.IgnoreCase);
                            string vid = string.Empty, pid = string.Empty, sn = string.Empty;

                            if (match.Success)
                            {
                                vid = match.Groups[2].Value;
                                pid = match.Groups[4].Value;
                                sn = match.Groups[5].Value;
                            }
                            else
                            {
                                // 兼容部分特殊设备的正则
                                match = Regex.Match(devPath, @"ven_([a-z0-9]{1,4})&prod_([a-z0-9]{1,16})(?:.+?#)(.+?)#{", RegexOptions.IgnoreCase);
                                // Fallback for storage-style paths. For example,
                                // "...usbstor#disk&ven_abc&prod_flash&rev_1.00#0123&0#{...}" fails
                                // the first pattern at "abc&". Here it yields abc, flash and
                                // 0123&0, because (?:.+?#) skips the rest of that segment. If this
                                // also fails, all three stay empty strings.
                                if (match.Success)
                                {
                                    vid = match.Groups[1].Value;
                                    pid = match.Groups[2].Value;
                                    sn = match.Groups[3].Value;
                                }
                            }

                            // 清理友好名称
                            string friendlyName = devPath.Replace("\\\\?\\", "");
                            int end = friendlyName.LastIndexOf("}");
                            if (end != -1) friendlyName = friendlyName.Substring(0, end + 1);

                            // 4. 获取盘符 (E:\, D:\ 等)
                            string driveLetter = GetDriveLetterForDevice(devPath);

                            // 保存到结果列表
                            deviceList.Add(new DeviceInfo
                            {
                                DevicePath = devPath,
                                DriveLetter = driveLetter,
                                FriendlyName = friendlyName,
                                VendorID = vid.ToUpper(),
                                ProductID = pid.ToUpper(),
                                SerialNumber = sn.ToUpper()
                            });
                        }
                    }
                    // Freed whether the detail call succeeded or not. PtrToStructure has already
                    // copied the path out by this point.
                    Marshal.FreeHGlobal(detailDataBuffer);
                }
                // Advanced at the end of every pass. Enumeration stops when
                // SetupDiEnumDeviceInterfaces returns false past the last member.
                memberIndex++;
            }
        }
        finally
        {
            SetupDiDestroyDeviceInfoList(hDevInfo);
        }

        return deviceList;
    }

    /// <summary>
    /// 内部辅助方法：通过底层映射将设备物理路径转换为驱动器盘符
    /// </summary>
    private static string GetDriveLetterForDevice(string devicePath)
    {
        try
        {
            // 该 USB 磁盘的设备号（打不开或查询失败为 -1）
            int deviceNumber = JL_UsbBootDetectorApi.UsbDeviceScanner.GetDeviceNumber(devicePath);
            string[] logicalDrives = Environment.GetLogicalDrives();
            foreach (string drive in logicalDrives)
            {
                // Each entry looks like "E:\", and Substring(0, 2) gives "E:", the form
                // QueryDosDevice takes. A return of 0 characters means no mapping, and the drive
                // is skipped.
                StringBuilder sb = new StringBuilder(256);
                // 查询指定逻辑盘符对应的原始底层卷路径
                if (QueryDosDevice(drive.Substring(0, 2), sb, 256) > 0)
                {
                    // A drive matches when its volume, \\.\E: for "E:\", lies on the disk whose
                    // number the interface path reports. The first such drive is returned as listed,
                    // with its trailing backslash.
                    // 如果盘符所在磁盘就是该 USB 磁盘（设备号相同），则返回当前盘符
                    if (deviceNumber != -1 && JL_UsbBootDetectorApi.UsbDeviceScanner.GetDeviceNumber(@"\\.\" + drive.Substring(0, 2)) == deviceNumber)
                    {
                        return drive;
                    }
                }
            }
        }
        catch (Exception) { }
        // An exception, or no drive matching, gives an empty string rather than null.
        return string.Empty;
    }

}
