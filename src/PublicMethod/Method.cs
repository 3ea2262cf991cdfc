/*
 * Static byte-buffer helpers that work on the first len bytes of an array. They check for a CR LF
 * pair, cut text at the first byte outside 32 to 127, split dotted IP or colon-separated MAC text
 * into per-part digit arrays, and count leading printable bytes.
 */
using System;

using System.Windows.Forms;

namespace PublicMethod
{
    public class Method
    {
        /// <summary>
        /// loop records whether the previous byte was CR. Any other byte resets it, so only a CR
        /// directly followed by LF counts. "A\r\nB" returns true, "\rX\n" returns false, and
        /// "\r\r\n" returns true.
        /// </summary>
        public static Boolean if_contains_0d0a(Byte[] buf, int len)
        {
            int i;
            int loop = 0;
            for (i = 0; i < len; i++)
            {
                if (buf[i] == 0x0d)
                {
                    loop = 1;
                }
                else if ((loop == 1) && (buf[i] == 0x0a))
                {
                    return true;
                }
                else
                {
                    loop = 0;
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the first byte below 32 or above 127 and zeroes it and every byte after it up to
        /// len. For example, "AB\x01C" with len 4 becomes "AB\0\0". A buffer that is all in range
        /// is left as is.
        /// </summary>
        public static void format_para_anscii(Byte[] buf, int len)
        {
            int i = 0;
            while ((i < len) && (buf[i] >= 32) && (buf[i] <= 127))
            {
                i++;
            }
            while (i < len)
            {
                buf[i] = 0;
                i++;
            }
        }

        public static bool ip_addr_convert(Byte[] buf, int len, Byte[] ip_addr1, Byte[] ip_addr2, Byte[] ip_addr3, Byte[] ip_addr4)
        {
            int i;
            int point = 0;
            int loop = 0;

            for (i = 0; (i < len) && (((buf[i] >= '0') && (buf[i] <= '9')) || (buf[i] == '.')); i++)
            {
                if (buf[i] == '.')
                {
                    loop++;
                    point = 0;
                }
                else
                {
                    if (loop == 0)
                    {
                        ip_addr1[point] = buf[i];
                        point++;
                    }
                    else if (loop == 1)
                    {
                        ip_addr2[point] = buf[i];
                        point++;
                    }
                    else if (loop == 2)
                    {
                        ip_addr3[point] = buf[i];
                        point++;
                    }
                    else if (loop == 3)
                    {
                        ip_addr4[point] = buf[i];
                        point++;
                    }
                }
            }
            if (loop == 3)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        // MAC 地址转换，格式 XX:XX:XX:XX:XX:XX
        public static bool mac_convert(Byte[] buf, int len, Byte[] mac_addr1, Byte[] mac_addr2, Byte[] mac_addr3, Byte[] mac_addr4, Byte[] mac_addr5, Byte[] mac_addr6)
        {
 
            int i;
            int point = 0;
            int loop = 0;


            // Same scheme as ip_addr_convert, with hex digits in either case and ':' as the
            // separator. It needs exactly five colons, and only the characters are copied, so the
            // same length and leftover-byte rules apply.
            for (i = 0; (i < len) && ((buf[i] >= '0' && buf[i] <= '9') || (buf[i] >= 'A' && buf[i] <= 'F') || (buf[i] >= 'a' && buf[i] <= 'f') || buf[i] == ':') ; i++)
            {
                if (buf[i] == ':')
                {
                    loop++;
                    point = 0;
                }
                else
                {
                    if (loop == 0)
                    {
                        mac_addr1[point] = buf[i];
                        point++;
                    }
                    else if (loop == 1)
                    {
                        mac_addr2[point] = buf[i];
                        point++;
                    }
                    else if (loop == 2)
                    {
                        mac_addr3[point] = buf[i];
                        point++;
                    }
                    else if (loop == 3)
                    {
                        mac_addr4[point] = buf[i];
                        point++;
                    }
                    else if (loop == 4)
                    {
                        mac_addr5[point] = buf[i];
                        point++;
                    }
                    else if (loop == 5)
                    {
                        mac_addr6[point] = buf[i];
                        point++;
                    }
                }
            }
            if (loop == 5)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Counts bytes from the start up to the first byte below 32, and bytes of 128 and above
        /// also count. {0x41, 0x42, 0x00, 0x43} gives 2, and an empty array gives 0.
        /// </summary>
        public static int GetNonEmptyCount(Byte[] bytes)
        {
            int count = 0;
            foreach (Byte b in bytes)
            {
                if (b >= 32)
                {
                    count++;
                }
                else
                {
                    return count;
                }
            }
            return count;
        }
    }
}
