/*
 * Declares a struct whose fields follow the Win32 DEV_BROADCAST_DEVICEINTERFACE
 * device-notification layout.
 */
using System;
using System.Net.Sockets;
using System.Security.Cryptography;

namespace tools
{
    //内部程序的dev结构
    struct DEV_BROADCAST_DEVICEINTERFACE
    {
        public int dbcc_size;
        public int dbcc_devicetype;
        public int dbcc_reserved;
        public Guid dbcc_classguid;
        public short dbcc_name;
    }


}
