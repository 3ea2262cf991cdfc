/*
 * Finds removable drives whose disk has a hardware ID containing one of the caller's key strings,
 * and reports each with its drive letter, physical-drive path, hardware ID and friendly name. For
 * every removable volume it asks the storage driver for its disk number. It then walks the present
 * disk interfaces through SetupAPI, opening each one to read its number, and takes the registry
 * properties of the interface whose number matches. The disk number is the only link between a
 * drive letter and its SetupAPI entry, so both lookups go through GetDeviceNumber. Every native
 * handle and unmanaged buffer is released in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using JL_UsbBootDetectorApi;

namespace JL_UsbBootDetectorApi
{
    /// <summary>
    /// 匹配到的 USB 设备信息
    /// </summary>
    public class MatchedUsbDevice
    {
        /// <summary>
        /// The value from the caller's map for the first key found in HardwareId.
        /// </summary>
        public string MappingName { get; set; }
        /// <summary>
        /// The full root name from DriveInfo, e.g. "E:\" with its trailing backslash.
        /// </summary>
        public string DriveLetter { get; set; }
        /// <summary>
        /// Built from the disk number, so disk number 1 gives \\.\PhysicalDrive1.
        /// </summary>
        public string PhysicalDrive { get; set; }
        public string HardwareId { get; set; }
        public string FriendlyName { get; set; }
    }

    public class UsbDeviceScanner
    {
        // 16. 获取设备信息
        public static List<MatchedUsbDevice> GetMatchedDevices(Dictionary<string, string> hardwareIdMap)
        {
            List<MatchedUsbDevice> matchedList = new List<MatchedUsbDevice>();
            // A null or empty map returns an empty list before any drive is touched.
            if (hardwareIdMap == null || hardwareIdMap.Count == 0) return matchedList;

            DriveInfo[] allDrives = DriveInfo.GetDrives();

            foreach (var drive in allDrives)
            {
                if (drive.DriveType == DriveType.Removable)
                {
                    // Keeps only the letter and colon, so "E:\" becomes "E:" and the path opened
                    // is \\.\E:, the volume itself.
                    string letter = drive.Name.Substring(0, 2);
                    int deviceNumber = GetDeviceNumber(@"\\.\" + letter);

                    // -1 means the volume could not be opened or did not answer the query, and the
                    // drive is skipped.
                    if (deviceNumber != -1)
                    {
                        InternalHwInfo info = GetDriveDetailsFromSetupApi(deviceNumber);
                        string hId = info.HardwareId;

                        // An empty ID covers both a device without the property and a disk number
                        // that no SetupAPI entry matched.
                        if (!string.IsNullOrEmpty(hId))
                        {
                            foreach (var kvp in hardwareIdMap)
                            {
                                // Keys match as case-insensitive substrings. The break keeps only
                                // the first key the enumeration yields, so a drive is never listed
                                // twice even when several keys fit.
                                if (hId.IndexOf(kvp.Key, StringComparison.OrdinalIgnoreCase) >= 0)
                                {
                                    matchedList.Add(new MatchedUsbDevice
                                    {
                                        MappingName = kvp.Value,
                                        DriveLetter = drive.Name,
                                        PhysicalDrive = $@"\\.\PhysicalDrive{deviceNumber}",
                                        HardwareId = hId,
                                        FriendlyName = info.FriendlyName
                                    });
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return matchedList;
        }

        // --- 底层 P/Invoke 定义 ---

        // 定义无效句柄的常量。使用 IntPtr(-1) 是微软 .NET 规范的写法。
        // 这样可以同时兼容 32位 和 64位 的运行环境
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);

        // 1. 文件操作 (kernel32.dll)
        // 使用 IntPtr 以匹配 64位 指针大小
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern IntPtr CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, IntPtr SecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

        [DllImport("kernel32.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool DeviceIoControl(IntPtr hDevice, uint dwIoControlCode, IntPtr lpInBuffer, uint nInBufferSize, IntPtr lpOutBuffer, uint nOutBufferSize, out uint lpBytesReturned, IntPtr lpOverlapped);

        // CloseHandle 的参数必须是 IntPtr
        [DllImport("kernel32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern bool CloseHandle(IntPtr hObject);

        // 2. 设备树操作 (setupapi.dll)
        [DllImport("setupapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr SetupDiGetClassDevs(ref Guid ClassGuid, string Enumerator, IntPtr hwndParent, uint Flags);

        // 返回值按微软规范映射为 BOOL
        [DllImport("setupapi.dll", SetLastError = true)]
        private static extern bool SetupDiEnumDeviceInterfaces(IntPtr DeviceInfoSet, IntPtr DeviceInfoData, ref Guid InterfaceClassGuid, uint MemberIndex, ref SP_DEVICE_INTERFACE_DATA DeviceInterfaceData);

        [DllImport("setupapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool SetupDiGetDeviceInterfaceDetail(IntPtr DeviceInfoSet, ref SP_DEVICE_INTERFACE_DATA DeviceInterfaceData, IntPtr DeviceInterfaceDetailData, uint DeviceInterfaceDetailDataSize, out uint RequiredSize, ref SP_DEVINFO_DATA DeviceInfoData);

        [DllImport("setupapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool SetupDiGetDeviceRegistryProperty(IntPtr DeviceInfoSet, ref SP_DEVINFO_DATA DeviceInfoData, uint Property, out uint PropertyRegDataType, IntPtr PropertyBuffer, uint PropertyBufferSize, out uint RequiredSize);

        [DllImport("setupapi.dll", SetLastError = true)]
        private static extern bool SetupDiDestroyDeviceInfoList(IntPtr DeviceInfoSet);

        // 常量定义
        private const uint FILE_SHARE_READ = 0x1;
        private const uint FILE_SHARE_WRITE = 0x2;
        private const uint OPEN_EXISTING = 0x3;
        private const uint IOCTL_STORAGE_GET_DEVICE_NUMBER = 0x2D1080;
        private const uint DIGCF_PRESENT = 0x2;
        private const uint DIGCF_DEVICEINTERFACE = 0x10;
        /// <summary>
        /// Not readonly because it is passed by ref to SetupDiGetClassDevs and
        /// SetupDiEnumDeviceInterfaces, which a readonly field cannot be.
        /// </summary>
        private static Guid GUID_DEVINTERFACE_DISK = new Guid("53f56307-b6bf-11d0-94f2-00a0c91efb8b");
        private const uint SPDRP_HARDWAREID = 0x1;
        private const uint SPDRP_FRIENDLYNAME = 0xC;

        // 结构体定义
        private struct SP_DEVICE_INTERFACE_DATA
        {
            /// <summary>
            /// cbSize must hold the marshaled size of the struct before enumeration, as it is set
            /// where the struct is created.
            /// </summary>
            public uint cbSize;
            public Guid InterfaceClassGuid;
            public uint Flags;
            public IntPtr Reserved;
        }

        private struct SP_DEVINFO_DATA
        {
            public uint cbSize;
            public Guid ClassGuid;
            public uint DevInst;
            public IntPtr Reserved;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct STORAGE_DEVICE_NUMBER
        {
            /// <summary>
            /// Three 32-bit fields in the order the IOCTL fills them, 12 bytes in all. Only
            /// DeviceNumber is read.
            /// </summary>
            public int DeviceType;
            public int DeviceNumber;
            public int PartitionNumber;
        }

        private class InternalHwInfo
        {
            public string HardwareId { get; set; }
            public string FriendlyName { get; set; }
        }


        // 辅助方法实现

        internal static int GetDeviceNumber(string devicePath)
        {
            // 使用 IntPtr 接收 CreateFile 返回值
            IntPtr hUsb = CreateFile(devicePath, 0, FILE_SHARE_READ | FILE_SHARE_WRITE, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);

            // 句柄检查
            if (hUsb == INVALID_HANDLE_VALUE) return -1;

            // The handle above was opened with access 0, which allows device queries without read
            // or write rights. Sharing read and write avoids conflicts with handles other code
            // already holds.
            try
            {
                int outSize = Marshal.SizeOf(typeof(STORAGE_DEVICE_NUMBER));
                IntPtr pOut = Marshal.AllocHGlobal(outSize);
                try
                {
                    uint bytes;
                    // No input buffer. The driver fills pOut, and any failure falls through to -1
                    // after both finally blocks have run.
                    if (DeviceIoControl(hUsb, IOCTL_STORAGE_GET_DEVICE_NUMBER, IntPtr.Zero, 0, pOut, (uint)outSize, out bytes, IntPtr.Zero))
                    {
                        // On a volume path this is the number of the disk holding the volume,
                        // which lets a drive letter and a SetupAPI disk path be compared.
                        return ((STORAGE_DEVICE_NUMBER)Marshal.PtrToStructure(pOut, typeof(STORAGE_DEVICE_NUMBER))).DeviceNumber;
                    }
                }
                finally { Marshal.FreeHGlobal(pOut); }
            }
            finally
            {
                CloseHandle(hUsb);
            }
            return -1;
        }

        private static InternalHwInfo GetDriveDetailsFromSetupApi(int targetDeviceNumber)
        {
            InternalHwInfo info = new InternalHwInfo();
            IntPtr hDevInfo = SetupDiGetClassDevs(ref GUID_DEVINTERFACE_DISK, null, IntPtr.Zero, DIGCF_PRESENT | DIGCF_DEVICEINTERFACE);

            // On failure the empty info makes the caller skip the drive.
            if (hDevInfo == INVALID_HANDLE_VALUE) return info;

            try
            {
                uint memberIndex = 0;
                SP_DEVICE_INTERFACE_DATA interfaceData = new SP_DEVICE_INTERFACE_DATA { cbSize = (uint)Marshal.SizeOf(typeof(SP_DEVICE_INTERFACE_DATA)) };

                while (SetupDiEnumDeviceInterfaces(hDevInfo, IntPtr.Zero, ref GUID_DEVINTERFACE_DISK, memberIndex, ref interfaceData))
                {
                    // Incremented first so that every path through the body, a failed detail call
                    // included, moves on to the next interface.
                    memberIndex++;
                    SP_DEVINFO_DATA devData = new SP_DEVINFO_DATA { cbSize = (uint)Marshal.SizeOf(typeof(SP_DEVINFO_DATA)) };
                    uint reqSize;

                    // 第一次调用以获取所需的缓冲区大小。
                    // 首次调用：大小为 0，指针为 IntPtr.Zero
                    SetupDiGetDeviceInterfaceDetail(hDevInfo, ref interfaceData, IntPtr.Zero, 0, out reqSize, ref devData);

                    if (reqSize > 0)
                    {
                        IntPtr buffer = Marshal.AllocHGlobal((int)reqSize);
                        try
                        {
                            // cbSize must hold the size of the detail structure's fixed header as
                            // the native API sees it: 8 in a 64-bit process, 6 in a 32-bit one.
                            // reqSize, not this value, sizes the buffer.
                            int cbSize = (IntPtr.Size == 8) ? 8 : 6;
                            Marshal.WriteInt32(buffer, cbSize);

                            // 分配内存后的详情调用
                            if (SetupDiGetDeviceInterfaceDetail(hDevInfo, ref interfaceData, buffer, reqSize, out reqSize, ref devData))
                            {
                                // The device path starts right after the 4-byte cbSize field, as a
                                // null-terminated UTF-16 string.
                                string path = Marshal.PtrToStringUni(new IntPtr(buffer.ToInt64() + 4));

                                // Opens each disk interface in turn. For example, target 2 passes
                                // over interfaces reporting 0 and 1 and stops at the one reporting
                                // 2. If none reports it, the loop ends when enumeration returns
                                // false and info stays empty.
                                if (GetDeviceNumber(path) == targetDeviceNumber)
                                {
                                    info.FriendlyName = GetRegistryProperty(hDevInfo, ref devData, SPDRP_FRIENDLYNAME);
                                    info.HardwareId = GetRegistryProperty(hDevInfo, ref devData, SPDRP_HARDWAREID);
                                    break;
                                }
                            }
                        }
                        finally { Marshal.FreeHGlobal(buffer); }
                    }
                }
            }
            finally { SetupDiDestroyDeviceInfoList(hDevInfo); }
            return info;
        }

        private static string GetRegistryProperty(IntPtr hDevInfo, ref SP_DEVINFO_DATA devInfoData, uint propertyId)
        {
            uint reqSize;
            uint dataType;

            // 首次调用传入 IntPtr.Zero 以获取所需大小
            SetupDiGetDeviceRegistryProperty(hDevInfo, ref devInfoData, propertyId, out dataType, IntPtr.Zero, 0, out reqSize);

            // Zero means the property is absent or the size query failed. Null is returned, and
            // the caller treats that as empty.
            if (reqSize == 0) return null;

            IntPtr buffer = Marshal.AllocHGlobal((int)reqSize);
            try
            {
                // 第二次调用正常传入 buffer，这是微软要求的标准用法
                if (SetupDiGetDeviceRegistryProperty(hDevInfo, ref devInfoData, propertyId, out dataType, buffer, reqSize, out reqSize))
                {
                    // Reads up to the first null character, so a multi-string property such as the
                    // hardware-ID list yields only its first entry.
                    return Marshal.PtrToStringUni(buffer);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
            return null;
        }
    }
}
