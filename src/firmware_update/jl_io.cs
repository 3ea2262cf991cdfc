/*
 * Exposes a native firmware upgrade library to C# through cdecl P/Invoke declarations and a table
 * of its negative error codes. jl_upgrade wraps each native entry point in a one-line instance
 * method that returns the native result unchanged, and adds GetErrorReason to turn any of those
 * results into a Chinese message. The jl_upgrade methods call native functions, including ones
 * declared in jl_io, and keep no state of their own.
 */
using System.Runtime.InteropServices;
namespace firmware_update
{
    class jl_io
    {
        /// <summary>
        /// Every native call reports its outcome as one of these ints: 0 for success and a negative
        /// value for each failure kind. GetErrorReason switches on exactly these constants.
        /// </summary>
        public const int JL_ERROR_SUCCESS = 0;	// 成功
        public const int JL_ERROR_FAILED = (-1);		// 失败
        public const int JL_ERROR_SDK_MISMATCH = (-2);	// SDK不匹配
        public const int JL_ERROR_KEY_MISMATCH = (-3);	// KEY不匹配
        public const int JL_ERROR_FIRMWARE_MISMACTHED = (-4);	// 设备数据和新固件不匹配
        public const int JL_ERROR_OPEN_DEVICE = (-5);	// 打开设备失败
        public const int JL_ERROR_INVALID_FIRMWARE = (-6);	// 无效的设备固件
        public const int JL_ERROR_ALLOC_MEMORY = (-7);	// 申请不到内存
        public const int JL_ERROR_INVALID_PARAMS = (-8);	// 无效的参数
        public const int JL_ERROR_INVALID_DEVICE_INFO = (-9);	// 无法获取设备信息，请检查是否打印机进入下载模式
        public const int JL_ERROR_WRITE = (-10);			// 写数据失败
        public const int JL_ERROR_READ = (-11);			// 读数据失败
        public const int JL_ERROR_BUFFER_TO_SAMLL = (-12);	// 接收命令的缓存太小了
        public const int JL_ERROR_FLASH_TO_SMALL = (-13);	// flash太小
        public const int JL_ERROR_ERASE = (-14);			// 擦除数据失败
        public const int JL_ERROR_CRC = (-15);			// 固件校验错误
        public const int JL_ERROR_DATA_CRC = (-16);		// 数据校验错误
        public const int JL_ERROR_FINISH = (-17);			// 结束升级模式命令返回失败
        public const int JL_ERROR_NO_FIRMWARE = (-18);		// 没有更新固件数据
        public const int JL_ERROR_NOT_SUPPORT = (-19);		// 没有支持的操作
        public const int JL_ERROR_INIT_DEVICE = (-20);		// 初始化设备失败
        public const int JL_ERROR_INIT_COMMNICATION = (-21);		// 初始化通信失败
        public const int JL_ERROR_OUT_OF_DEVICE = (-22);		// 超出设备FLASH的容量
        public const int JL_ERROR_NOT_DESIRED_DEVICE = (-23);	// 不是要升级的设备
        public const int JL_ERROR_NOT_SUPPORT_DEVICE = (-24);	// 不支持的设备
        public const int JL_ERROR_CHIP_MISMACTHED = (-25);	// 固件和芯片不匹配
        public const int JL_ERROR_NO_FIRMWARE_IN_DEVICE = (-26);	// 设备没有固件

        /// <summary>
        /// The byte array is marshalled as a pointer to its data, and the length is passed
        /// separately as a uint for the native side to use.
        /// </summary>
        [DllImport("firmware_upgrade_x86.dll", EntryPoint = "JL_loadUfwData", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int JL_loadUfwData(byte[] pData, uint u32DataLength);

        [DllImport("firmware_upgrade_x86.dll", EntryPoint = "JL_getUfwCrc", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int JL_getUfwCrc(ushort[] pu16Crc, uint[] pu32Crc);

        /// <summary>
        /// With CharSet.Ansi, the char argument is marshalled as a single ANSI byte. The PID and
        /// VID arrays are output buffers whose sizes are passed next to them.
        /// </summary>
        [DllImport("firmware_upgrade_x86.dll", EntryPoint = "JL_queryDevicePidVid", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int JL_queryDevicePidVid(char chDrv, byte[] pPid, uint u32PidLength, byte[] pVid, uint u32VidLength);


        [DllImport("firmware_upgrade_x86.dll", EntryPoint = "JL_getUfwPidVid", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int JL_getUfwPidVid(byte[] pPid, uint u32PidLength, byte[] pVid, uint u32VidLength);
    };
    public class jl_upgrade
    {
        /// <summary>
        /// The two bool flags are marshalled with the default rule as 4-byte Win32 BOOL values.
        /// Progress is reported through the callback while the native call runs.
        /// </summary>
        [DllImport("firmware_upgrade_x86.dll", EntryPoint = "JL_upgradeDevice", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int JL_upgradeDevice(char chDrv, bool bEraseAllFlash, bool bReset, JL_PROGRESS_CALLBACK callback);

        /// <summary>
        /// The signature the native upgrade routine calls to report progress, with a single
        /// unsigned int argument.
        /// </summary>
        public delegate void JL_PROGRESS_CALLBACK(uint u32Progress);

        /// <summary>
        /// Maps each JL_ERROR constant to a display string. Any value that is not listed, including
        /// every positive value, falls to the default text.
        /// </summary>
        public string GetErrorReason(int errNum)
        {
            switch (errNum)
            {
                case jl_io.JL_ERROR_SUCCESS:
                    return "成功";
                case jl_io.JL_ERROR_FAILED:
                    return "失败";
                case jl_io.JL_ERROR_SDK_MISMATCH:
                    return "SDK不匹配";
                case jl_io.JL_ERROR_KEY_MISMATCH:
                    return "KEY不匹配";
                case jl_io.JL_ERROR_FIRMWARE_MISMACTHED:
                    return "设备固件和新固件不匹配";
                case jl_io.JL_ERROR_OPEN_DEVICE:
                    return "打开设备失败";
                case jl_io.JL_ERROR_INVALID_FIRMWARE:
                    return "无效的固件";
                case jl_io.JL_ERROR_ALLOC_MEMORY:
                    return "申请不到内存";
                case jl_io.JL_ERROR_INVALID_PARAMS:
                    return "无效的参数";
                case jl_io.JL_ERROR_INVALID_DEVICE_INFO:
                    return "无法获取设备信息";
                case jl_io.JL_ERROR_WRITE:
                    return "写数据失败";
                case jl_io.JL_ERROR_READ:
                    return "读数据失败";
                case jl_io.JL_ERROR_BUFFER_TO_SAMLL:
                    return "接收命令的缓存太小了";
                case jl_io.JL_ERROR_FLASH_TO_SMALL:
                    return "FLASH太小";
                case jl_io.JL_ERROR_ERASE:
                    return "擦除数据失败";
                // JL_ERROR_CRC and JL_ERROR_DATA_CRC share the same message, so the text alone
                // cannot tell the two apart.
                case jl_io.JL_ERROR_CRC:
                    return "校验数据失败";
                case jl_io.JL_ERROR_DATA_CRC:
                    return "校验数据失败";
                case jl_io.JL_ERROR_FINISH:
                    return "无法结束升级模式";
                case jl_io.JL_ERROR_NO_FIRMWARE:
                    return "没有UFW文件";
                case jl_io.JL_ERROR_NOT_SUPPORT:
                    return "不支持的操作";
                case jl_io.JL_ERROR_INIT_DEVICE:
                    return "推LOADER失败";
                case jl_io.JL_ERROR_INIT_COMMNICATION:
                    return "通信初始化失败";
                case jl_io.JL_ERROR_OUT_OF_DEVICE:
                    return "超出设备FLASH容量";
                case jl_io.JL_ERROR_NOT_DESIRED_DEVICE:
                    return "不是要升级的设备";
                case jl_io.JL_ERROR_NOT_SUPPORT_DEVICE:
                    return "不支持的设备";
                case jl_io.JL_ERROR_CHIP_MISMACTHED:
                    return "固件和芯片不匹配";
                case jl_io.JL_ERROR_NO_FIRMWARE_IN_DEVICE:
                    return "设备没有固件";
                default:
                    return "未定义的错误";
            }
        }

        /// <summary>
        /// The ufw_load, ufw_crc, ufw_check and device_check wrappers forward their arguments to
        /// the matching jl_io function and return its code unchanged, ready for GetErrorReason.
        /// </summary>
        public int ufw_load(byte[] pData, uint u32DataLength)
        {
            return jl_io.JL_loadUfwData(pData, u32DataLength);
        }

        public int ufw_crc(ushort[] pu16Crc, uint[] pu32Crc)
        {
            return jl_io.JL_getUfwCrc(pu16Crc, pu32Crc);
        }
        public int ufw_check(byte[] pPid, uint u32PidLength, byte[] pVid, uint u32VidLength)
        {
            return jl_io.JL_getUfwPidVid(pPid, u32PidLength, pVid, u32VidLength);
        }
        public int device_check(char chDrv, byte[] pPid, uint u32PidLength, byte[] pVid, uint u32VidLength)
        {
            return jl_io.JL_queryDevicePidVid(chDrv, pPid, u32PidLength, pVid, u32VidLength);
        }
        public int device_upgrade(char chDrv, bool bEraseAllFlash, bool bReset, JL_PROGRESS_CALLBACK callback)
        {

            return JL_upgradeDevice(chDrv, bEraseAllFlash, bReset, callback);
        }
    }
}
