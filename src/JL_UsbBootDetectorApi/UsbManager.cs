/*
 * Scans for removable drives that match a fixed table of hardware strings, and returns only each
 * match's mapping name and drive letter.
 */
using System.Collections.Generic;
using JL_UsbBootDetectorApi;

namespace JL_UsbBootDetectorApi
{
    /// <summary>
    /// 最终返回结果：映射名称 + 对应盘符
    /// </summary>
    public class UsbMappingResult
    {
        /// <summary>
        /// 挂载点/映射名称 (如 BR23)
        /// </summary>
        public string MappingName { get; set; }

        /// <summary>
        /// 实际盘符 (如 "E:\")
        /// </summary>
        public string DriveLetter { get; set; }
    }

    public class UsbManager
    {
        //内置映射字典：硬件特征串 -> 映射名称
        private static readonly Dictionary<string, string> _internalMap = new Dictionary<string, string>
        {
            { "DiskBR23", "VID_0471&PID_00C8" },
            { "DiskBR25", "VID_0471&PID_00C4" },
            { "DiskBR28", "VID_0471&PID_0012" },
            { "DiskWL82", "VID_0471&PID_0016" }
        };

        /// <summary>
        /// 获取USB映射矩阵
        /// </summary>
        public static List<UsbMappingResult> GetUsbMappingMatrix()
        {
            // 1. 获取匹配集合
            var matchedDevices = UsbDeviceScanner.GetMatchedDevices(_internalMap);
            // GetMatchedDevices tests each key of _internalMap, the Disk… strings, as a
            // case-insensitive substring of a drive's hardware ID. It returns the paired value as
            // MappingName, and that value is what each result carries.
            var results = new List<UsbMappingResult>();

            foreach (var info in matchedDevices)
            {
                results.Add(new UsbMappingResult
                {
                    MappingName = info.MappingName, // 映射名称
                    DriveLetter = info.DriveLetter  // 盘符 (如 E:\)
                });
            }

            // Empty when no removable drive matches. Each matching drive appears once.
            return results;
        }
    }
}
