/*
 * Holds ready-encoded command strings for the printer in three groups: getvar queries that read a
 * setting, setvar prefixes that write one, and do commands that start an action. Every string
 * begins with two ESC bytes, then "! U1", then the verb. The arrays are encoded once, at type
 * initialization, with Encoding.Default, which on .NET Framework is the system ANSI code page.
 * They are public static fields shared by every caller, so changing an array's contents changes it
 * for every later send.
 */
using System.Text;

namespace LorreRo
{
    /// <summary>
    /// Each query names a group and usually a key, and ends in \r\n, so it can be sent as it
    /// stands.
    /// </summary>
    public class GetVarCmd
    {
        /// <summary>
        /// The model query exists in a one-argument form and a two-argument form that adds "name".
        /// </summary>
        public static byte[] getvar_model_cmd = Encoding.Default.GetBytes("\x1B\x1B! U1 getvar \"model\"\r\n");
        public static byte[] getvar_model_name_cmd = Encoding.Default.GetBytes("\x1B\x1B! U1 getvar \"model\" \"name\"\r\n");
        public static byte[] getvar_sn_cmd = Encoding.Default.GetBytes("\x1B\x1B! U1 getvar \"LSG_PARA\" \"KP_SN\"\r\n");
        public static byte[] getvar_auto_feeds_cmd = Encoding.Default.GetBytes("\x1B\x1B! U1 getvar \"LSG_PARA\" \"KP_AUTO_FEEDS\"\r\n");
        /// <summary>
        /// The LSG_BT queries here and the LSG_WLAN queries below follow the same group-and-key
        /// form as the LSG_PARA ones.
        /// </summary>
        public static byte[] getvar_bt_name = Encoding.Default.GetBytes("\x1B\x1B! U1 getvar \"LSG_BT\" \"KB_NAME\"\r\n");
        public static byte[] getvar_bt_pin = Encoding.Default.GetBytes("\x1B\x1B! U1 getvar \"LSG_BT\" \"KB_PIN\"\r\n");
        public static byte[] getvar_bt_suffix = Encoding.Default.GetBytes("\x1B\x1B! U1 getvar \"LSG_BT\" \"KB_SUFFIX\"\r\n");
        public static byte[] getvar_bt_addr = Encoding.Default.GetBytes("\x1B\x1B! U1 getvar \"LSG_BT\" \"KB_ADDR\"\r\n");
        public static byte[] getvar_wifi_mode = Encoding.Default.GetBytes("\x1B\x1B! U1 getvar \"LSG_WLAN\" \"KW_MODE\"\r\n");
        public static byte[] getvar_wifi_dhcp = Encoding.Default.GetBytes("\x1B\x1B! U1 getvar \"LSG_WLAN\" \"KW_DHCP\"\r\n");
        public static byte[] getvar_wifi_suffix = Encoding.Default.GetBytes("\x1B\x1B! U1 getvar \"LSG_WLAN\" \"KW_SUFFIX\"\r\n");
        public static byte[] getvar_wifi_ssid = Encoding.Default.GetBytes("\x1B\x1B! U1 getvar \"LSG_WLAN\" \"KW_SSID\"\r\n");
        public static byte[] getvar_wifi_pwd = Encoding.Default.GetBytes("\x1B\x1B! U1 getvar \"LSG_WLAN\" \"KW_PWD\"\r\n");
        public static byte[] getvar_wifi_ipaddr = Encoding.Default.GetBytes("\x1B\x1B! U1 getvar \"LSG_WLAN\" \"KW_IP\"\r\n");
        public static byte[] getvar_wifi_netmask = Encoding.Default.GetBytes("\x1B\x1B! U1 getvar \"LSG_WLAN\" \"KW_NETMASK\"\r\n");
        public static byte[] getvar_wifi_gateway = Encoding.Default.GetBytes("\x1B\x1B! U1 getvar \"LSG_WLAN\" \"KW_GATEWAY\"\r\n");
        public static byte[] getvar_wifi_mac = Encoding.Default.GetBytes("\x1B\x1B! U1 getvar \"LSG_WLAN\" \"KW_MAC\"\r\n");

        public static byte[] getvar_express_mode = Encoding.Default.GetBytes("\x1B\x1B! U1 getvar \"LSG_PARA\" \"KP_APP\"\r\n");

    }

    /// <summary>
    /// Apart from the two FAC_PARA lines, each command ends with a space and no \r\n, so the sender
    /// must append the value and any terminator.
    /// </summary>
    public class SetVarCmd
    {
        /// <summary>
        /// OPEN and CLOSE are complete commands that carry their own argument and line ending.
        /// </summary>
        public static byte[] setvar_factory_open = Encoding.Default.GetBytes("\x1B\x1B! U1 setvar \"FAC_PARA\" \"OPEN\"\r\n");
        public static byte[] setvar_factory_close = Encoding.Default.GetBytes("\x1B\x1B! U1 setvar \"FAC_PARA\" \"CLOSE\"\r\n");
        public static byte[] setvar_model_name_cmd = Encoding.Default.GetBytes("\x1B\x1B! U1 setvar \"model\" \"name\" ");
        public static byte[] setvar_sn_cmd = Encoding.Default.GetBytes("\x1B\x1B! U1 setvar \"LSG_PARA\" \"KP_SN\" ");
        public static byte[] setvar_auto_feeds_cmd = Encoding.Default.GetBytes("\x1B\x1B! U1 setvar \"LSG_PARA\" \"KP_AUTO_FEEDS\" ");
        /// <summary>
        /// DATE_TIME has no matching query in GetVarCmd. Its value format is set by whoever appends
        /// it.
        /// </summary>
        public static byte[] setvar_date_time_cmd = Encoding.Default.GetBytes("\x1B\x1B! U1 setvar \"LSG_PARA\" \"DATE_TIME\" ");
        public static byte[] setvar_bt_name_cmd = Encoding.Default.GetBytes("\x1B\x1B! U1 setvar \"LSG_BT\" \"KB_NAME\" ");
        public static byte[] setvar_bt_pin = Encoding.Default.GetBytes("\x1B\x1B! U1 setvar \"LSG_BT\" \"KB_PIN\" ");
        public static byte[] setvar_bt_suffix = Encoding.Default.GetBytes("\x1B\x1B! U1 setvar \"LSG_BT\" \"KB_SUFFIX\" ");
        public static byte[] setvar_bt_addr = Encoding.Default.GetBytes("\x1B\x1B! U1 setvar \"LSG_BT\" \"KB_ADDR\" ");
        public static byte[] setvar_wifi_mode = Encoding.Default.GetBytes("\x1B\x1B! U1 setvar \"LSG_WLAN\" \"KW_MODE\" ");
        public static byte[] setvar_wifi_dhcp = Encoding.Default.GetBytes("\x1B\x1B! U1 setvar \"LSG_WLAN\" \"KW_DHCP\" ");
        public static byte[] setvar_wifi_suffix = Encoding.Default.GetBytes("\x1B\x1B! U1 setvar \"LSG_WLAN\" \"KW_SUFFIX\" ");
        public static byte[] setvar_wifi_ssid = Encoding.Default.GetBytes("\x1B\x1B! U1 setvar \"LSG_WLAN\" \"KW_SSID\" ");
        public static byte[] setvar_wifi_pwd = Encoding.Default.GetBytes("\x1B\x1B! U1 setvar \"LSG_WLAN\" \"KW_PWD\" ");
        public static byte[] setvar_wifi_ipaddr = Encoding.Default.GetBytes("\x1B\x1B! U1 setvar \"LSG_WLAN\" \"KW_IP\" ");
        public static byte[] setvar_wifi_netmask = Encoding.Default.GetBytes("\x1B\x1B! U1 setvar \"LSG_WLAN\" \"KW_NETMASK\" ");
        public static byte[] setvar_wifi_gateway = Encoding.Default.GetBytes("\x1B\x1B! U1 setvar \"LSG_WLAN\" \"KW_GATEWAY\" ");
        public static byte[] setvar_wifi_mac = Encoding.Default.GetBytes("\x1B\x1B! U1 setvar \"LSG_WLAN\" \"KW_MAC\" ");

        public static byte[] setvar_express_mode = Encoding.Default.GetBytes("\x1B\x1B! U1 setvar \"LSG_PARA\" \"KP_APP\" ");
    }

    /// <summary>
    /// Action commands take no value and end with \r\n. Two print through LD_PRN, and one runs
    /// KE_CAL through LD_EXEC.
    /// </summary>
    public class DoCmd
    {
        public static byte[] do_prn_testpage = Encoding.Default.GetBytes("\x1B\x1B! U1 do \"LD_PRN\" \"KP_TESTPAGE\"\r\n");
        public static byte[] do_prn_mark_adval = Encoding.Default.GetBytes("\x1B\x1B! U1 do \"LD_PRN\" \"KP_MARK_ADVL\"\r\n");
        public static byte[] do_calibrate = Encoding.Default.GetBytes("\x1B\x1B! U1 do \"LD_EXEC\" \"KE_CAL\"\r\n");

    }

}
