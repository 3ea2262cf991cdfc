/*
 * Wraps a native port library in an object that holds at most one open port handle at a time,
 * where 0 means no port is open. An Open call stores the handle it gets back, and the data and
 * control methods then act on that handle. While no port is open they fall back to -1, false or
 * doing nothing, and Close gives the handle back and resets it to 0. The static methods use no
 * handle. They list port names through a two-call size-then-fetch exchange with the native side,
 * or look up a USB printer port name in the Windows registry.
 */
using System;


namespace NativeIOCSharp
{
    public class NativeIOHelper
    {
        /// <summary>
        /// The handle returned by the last Open call, or 0 when none is open. Every Open method
        /// assigns it directly, so a failed open also leaves it at 0. Close releases only the
        /// handle stored here, so an earlier handle has to be closed before the next Open replaces
        /// it.
        /// </summary>
        private int handle = 0;

        /// <summary>
        /// 打开COM端口
        /// </summary>
        /// <param name="pName">端口名称，如"COM1"</param>
        /// <param name="dwBaudrate">波特率</param>
        /// <param name="dwDataBits">数据位</param>
        /// <param name="dwParity">校验位</param>
        /// <param name="dwStopBits">停止位</param>
        /// <param name="dwFlowControl">流控模式</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool OpenCom(string pName, int dwBaudrate, int dwDataBits, int dwParity,
            int dwStopBits, int dwFlowControl)
        {
            // The serial settings are passed through unchanged. How baud, data bits, parity, stop
            // bits and flow control codes are read is decided by the native call, and a zero
            // result is taken as failure.
            handle = NativeIO.Port_OpenCom(pName, dwBaudrate,
               dwDataBits, dwParity, dwStopBits, dwFlowControl);
            return handle != 0;
        }

        /// <summary>
        /// 打开TCP端口
        /// </summary>
        /// <param name="szIp">IP地址</param>
        /// <param name="nPort">端口号</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool OpenTcp(string szIp, ushort nPort)
        {
            handle = NativeIO.Port_OpenTcp(szIp, nPort);
            return handle != 0;
        }

        /// <summary>
        /// 打开USB端口
        /// </summary>
        /// <param name="pName">USB打印机端口名，如"USB001"</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool OpenUsb(string pName)
        {
            handle = NativeIO.Port_OpenUsb(pName);
            return handle != 0;
        }

        /// <summary>
        /// 打开LPT端口
        /// </summary>
        /// <param name="pName">LPT打印机端口名，如"LPT1"</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool OpenLpt(string pName)
        {
            handle = NativeIO.Port_OpenLpt(pName);
            return handle != 0;
        }

        /// <summary>
        /// 打开共享打印机端口
        /// </summary>
        /// <param name="pName">共享打印机名称</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool OpenPrn(string pName)
        {
            handle = NativeIO.Port_OpenPrn(pName);
            return handle != 0;
        }

        /// <summary>
        /// 关闭当前打开的端口
        /// </summary>
        public void Close()
        {
            // The guard keeps Port_Close from ever seeing handle 0. Resetting afterwards makes a
            // second Close a no-op and makes the other methods take their closed-port path.
            if (handle != 0)
            {
                NativeIO.Port_Close(handle);
                handle = 0;
            }
        }

        /// <summary>
        /// 写数据到端口
        /// </summary>
        /// <param name="buffer">数据缓冲区</param>
        /// <param name="offset">缓冲区偏移量</param>
        /// <param name="count">要写入的字节数</param>
        /// <param name="timeout">超时时间(毫秒)</param>
        /// <returns>实际写入的字节数</returns>
        public int Write(byte[] buffer, int offset, int count, int timeout)
        {
            if (handle != 0)
            {
                // The native call takes a buffer that starts at index 0, so the requested slice is
                // copied into a fresh array first. For example, with offset 4 and count 3, bytes
                // 4, 5 and 6 are sent. Array.Copy throws if offset plus count runs past the end of
                // buffer.
                var data = new byte[count];
                System.Array.Copy(buffer, offset, data, 0, count);
                // The native result is returned unchanged as the written count. The -1 below is
                // produced only here, for a closed port.
                return NativeIO.Port_Write(handle, data, (uint)count, (uint)timeout);
            }
            return -1;
        }

        /// <summary>
        /// 从端口读取数据
        /// </summary>
        /// <param name="buffer">存储读取数据的缓冲区</param>
        /// <param name="offset">缓冲区偏移量</param>
        /// <param name="count">要读取的字节数</param>
        /// <param name="timeout">超时时间(毫秒)</param>
        /// <returns>实际读取的字节数</returns>
        public int Read(byte[] buffer, int offset, int count, int timeout)
        {
            if (handle != 0)
            {
                // The native call reads into a temporary array from index 0. Only a positive
                // result is copied to buffer starting at offset, so buffer needs room for offset
                // plus the returned count. A result of zero or less is passed back without
                // touching buffer.
                var data = new byte[count];
                var nRet = NativeIO.Port_Read(handle, data, (uint)count, (uint)timeout);
                if (nRet > 0)
                {
                    System.Array.Copy(data, 0, buffer, offset, nRet);
                }
                return nRet;
            }
            return -1;
        }

        /// <summary>
        /// 跳过端口中所有可用的数据
        /// </summary>
        public void SkipAvailable()
        {
            if (handle != 0)
            {
                NativeIO.Port_SkipAvailable(handle);
            }
        }

        /// <summary>
        /// 清除COM端口错误状态
        /// </summary>
        /// <returns>成功返回true，失败返回false</returns>
        public bool ClearComError()
        {
            // The short-circuit means Com_ClearError is never called with handle 0. The result is
            // true only when the native call returns nonzero.
            return handle != 0 && NativeIO.Com_ClearError(handle) != 0;
        }

        /// <summary>
        /// 枚举系统中可用的COM端口
        /// </summary>
        /// <returns>COM端口名称数组</returns>
        public static string[] EnumCom()
        {
            int nDataLen = 0;
            int nTotal = 0;
            // The first call passes no buffer and length 0 so the native side reports the byte
            // size it needs in nDataLen. The second call then fills a buffer of exactly that size.
            // nTotal is filled in but never used for the result.
            NativeIO.Port_EnumCom(null, 0, ref nDataLen, ref nTotal);
            if (nDataLen > 0)
            {
                var data = new byte[nDataLen];
                if (data != null)
                {
                    NativeIO.Port_EnumCom(data, nDataLen, ref nDataLen, ref nTotal);
                    // The bytes are decoded with Encoding.Default and split on NUL, and empty
                    // pieces are dropped. For example, "COM1\0COM3\0\0" becomes {"COM1", "COM3"}.
                    return System.Text.Encoding.Default.GetString(data).Split(new[] { '\0' },
                        StringSplitOptions.RemoveEmptyEntries);
                }
            }
            // When the size query reports 0, the method returns null, not an empty array, so
            // callers must check for null.
            return null;
        }

        /// <summary>
        /// 枚举系统中可用的USB端口
        /// </summary>
        /// <returns>USB端口名称数组</returns>
        public static string[] EnumUsb()
        {
            int nDataLen = 0;
            int nTotal = 0;
            // Same size-then-fetch exchange as EnumCom, over USB port names.
            NativeIO.Port_EnumUsb(null, 0, ref nDataLen, ref nTotal);
            if (nDataLen > 0)
            {
                var data = new byte[nDataLen];
                if (data != null)
                {
                    NativeIO.Port_EnumUsb(data, nDataLen, ref nDataLen, ref nTotal);
                    return System.Text.Encoding.Default.GetString(data).Split(new[] { '\0' },
                        StringSplitOptions.RemoveEmptyEntries);
                }
            }
            return null;
        }

        /// <summary>
        /// 枚举系统中可用的LPT端口
        /// </summary>
        /// <returns>LPT端口名称数组</returns>
        public static string[] EnumLpt()
        {
            int nDataLen = 0;
            int nTotal = 0;
            // Same size-then-fetch exchange as EnumCom, over LPT port names.
            NativeIO.Port_EnumLpt(null, 0, ref nDataLen, ref nTotal);
            if (nDataLen > 0)
            {
                var data = new byte[nDataLen];
                if (data != null)
                {
                    NativeIO.Port_EnumLpt(data, nDataLen, ref nDataLen, ref nTotal);
                    return System.Text.Encoding.Default.GetString(data).Split(new[] { '\0' },
                        StringSplitOptions.RemoveEmptyEntries);
                }
            }
            return null;
        }

        /// <summary>
        /// 枚举系统中可用的共享打印机端口
        /// </summary>
        /// <returns>共享打印机名称数组</returns>
        public static string[] EnumPrn()
        {
            int nDataLen = 0;
            int nTotal = 0;
            // Same size-then-fetch exchange as EnumCom, over shared printer names.
            NativeIO.Port_EnumPrn(null, 0, ref nDataLen, ref nTotal);
            if (nDataLen > 0)
            {
                var data = new byte[nDataLen];
                if (data != null)
                {
                    NativeIO.Port_EnumPrn(data, nDataLen, ref nDataLen, ref nTotal);
                    return System.Text.Encoding.Default.GetString(data).Split(new[] { '\0' },
                        StringSplitOptions.RemoveEmptyEntries);
                }
            }
            return null;
        }

        /// <summary>
        /// 枚举网络打印机
        /// </summary>
        /// <returns>网络打印机地址数组</returns>
        public static string[] EnumNet()
        {
            int nDataLen = 0;
            int nTotal = 0;
            // Same size-then-fetch exchange as EnumCom, over network printer addresses.
            NativeIO.Port_EnumNet(null, 0, ref nDataLen, ref nTotal);
            if (nDataLen > 0)
            {
                var data = new byte[nDataLen];
                if (data != null)
                {
                    NativeIO.Port_EnumNet(data, nDataLen, ref nDataLen, ref nTotal);
                    return System.Text.Encoding.Default.GetString(data).Split(new[] { '\0' },
                        StringSplitOptions.RemoveEmptyEntries);
                }
            }
            return null;
        }

        /// <summary>
        /// 根据PnP设备路径动态匹配注册表中的USB端口名
        /// </summary>
        public static string GetUsbPortName(string devicePath)
        {
            // 输入校验
            if (string.IsNullOrWhiteSpace(devicePath))
            {
                return string.Empty;
            }
            try
            {
                // 解析设备路径
                string[] parts = devicePath.Split('#');
                // The path is split on '#', and at least three pieces are needed. Anything shorter
                // gives an empty string before the registry is touched.
                if (parts.Length < 3)
                {
                    return string.Empty;
                }
                // For a path shaped like "prefix#vid_x&pid_y#inst#suffix", parts[1] is
                // "vid_x&pid_y" and parts[2] is "inst". Together they name the key under Enum\USB.
                string vidPid = parts[1];
                string deviceInstanceId = parts[2];
                // 读取ParentIdPrefix
                string parentIdPrefix = string.Empty;
                string regPath = $@"SYSTEM\CurrentControlSet\Enum\USB\{vidPid}\{deviceInstanceId}";
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regPath))
                {
                    if (key != null)
                    {
                        // If the key or the ParentIdPrefix value is missing, parentIdPrefix ends
                        // up empty or null. The next step then falls back to the instance id as
                        // the text to match.
                        parentIdPrefix = key.GetValue("ParentIdPrefix")?.ToString();
                    }
                }
                // 空值降级处理
                string matchKey = string.IsNullOrEmpty(parentIdPrefix) ? deviceInstanceId : parentIdPrefix;
                // 遍历USBPRINT注册表
                using (Microsoft.Win32.RegistryKey usbPrintRoot = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Enum\USBPRINT")
)
                {
                    // No USBPRINT key under HKLM means there are no print instances to search, so
                    // an empty string comes back.
                    if (usbPrintRoot == null)
                    {
                        return string.Empty;
                    }
                    // The search walks two key levels, USBPRINT, then each child, then each
                    // instance name. It stops at the first instance whose name matches and whose
                    // Device Parameters key holds a PortName value. When several match, registry
                    // enumeration order decides which one wins.
                    foreach (string vpKey in usbPrintRoot.GetSubKeyNames())
                    {
                        using (Microsoft.Win32.RegistryKey vpRoot = usbPrintRoot.OpenSubKey(vpKey))
                        {
                            if (vpRoot == null) continue;
                            foreach (string subInstName in vpRoot.GetSubKeyNames())
                            {
                                // This is a case-insensitive substring test, not equality. Any
                                // instance name that merely contains matchKey counts.
                                if (subInstName.IndexOf(matchKey, StringComparison.OrdinalIgnoreCase) >= 0)
                                {
                                    // A matching instance that has no Device Parameters key or no
                                    // PortName value is skipped, and the search goes on.
                                    using (Microsoft.Win32.RegistryKey devParam = vpRoot.OpenSubKey($"{subInstName}\\Device Parameters"))
                                    {
                                        object portVal = devParam?.GetValue("PortName");
                                        if (portVal != null)
                                        {
                                            return portVal.ToString();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // 静默异常，不影响流程
            }
            // Reached when nothing matched or when any registry call threw. The empty catch above
            // sends exceptions such as denied access here too.
            return string.Empty;
        }
    }
}
