/*
 * Opens a TCP connection to a fixed IPv4 address and port with operating-system keep-alive probing
 * switched on, then starts a background thread that checks the link every three seconds.
 * StartMonitor is reached only through a successful Connect, so the monitor always reads a socket
 * that Connect created. Dispose sets the flag that ends the loop and closes that socket. When a
 * check fails, OnDisconnected is raised once on the monitor thread and the thread exits, so
 * watching again needs a fresh Connect.
 */
using System;
using System.Net.Sockets;
using System.Threading;

public class TcpClientWrapper : IDisposable
{
    private Socket _socket;
    private readonly string _ip;
    private readonly int _port;
    private bool _isDisposed;
    private Thread _monitorThread;

    // 链路异常事件（在子线程触发，需由调用方处理线程切换）
    public event Action OnDisconnected;

    public TcpClientWrapper(string ip, int port)
    {
        _ip = ip;
        _port = port;
    }

    public bool Connect()
    {
        try
        {
            // 1. 创建连接对象（先关闭上一次连接的 socket）
            _socket?.Close();
            _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            // 2. 核心：开启 KeepAlive 并设置探测规则
            // 这会强制系统每隔指定时间发一个心跳包给打印机
            _socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);

            // TCP_KEEPALIVE 结构体配置：
            // [0-3]: 开启标志 (1 = 开启)
            // [4-7]: 多久没数据开始发探测包 (毫秒) -> 5000ms (5秒)
            // [8-11]: 探测包发送间隔 (毫秒) -> 2000ms (2秒)
            byte[] keepAliveValues = new byte[12];
            BitConverter.GetBytes(1).CopyTo(keepAliveValues, 0);
            BitConverter.GetBytes(5000).CopyTo(keepAliveValues, 4);
            BitConverter.GetBytes(2000).CopyTo(keepAliveValues, 8);
            // Keep-alive timing is applied before the connection is made. A failure here or in
            // Connect lands in the catch, which returns false without starting the monitor.
            _socket.IOControl(IOControlCode.KeepAliveValues, keepAliveValues, null);

            // 3. 建立连接
            _socket.Connect(_ip, _port);

            // 4. 启动监控线程（阻塞式监测）
            StartMonitor();
            return true;
        }
        catch (Exception ex)
        {
            Console.WriteLine("连接失败: " + ex.Message);
            return false;
        }
    }

    private void StartMonitor()
    {
        // 开启一个后台线程监测状态
        _monitorThread = new Thread(() => {
            while (!_isDisposed)
            {
                if (!IsLinkAlive())
                {
                    // 触发链路异常事件（子线程触发，而非终止应用）
                    OnDisconnected?.Invoke();
                    break; // 终止子线程
                }
                // Poll above waits up to 1000 microseconds, so each round takes about three
                // seconds plus that wait.
                Thread.Sleep(3000);
            }
        });
        _monitorThread.IsBackground = true;
        _monitorThread.Start();
    }

    // 核心算法：排除误判，精准捕获拔线和关机
    private bool IsLinkAlive()
    {
        try
        {
            // 必须确认状态是已连接
            if (_socket == null || !_socket.Connected) return false;

            // 核心逻辑：Poll 的 SelectRead 表示监测读事件
            // 返回 true 有两种情况：1. 有数据可读; 2. 连接已断开 (EOF)
            // 所以必须结合 Available 判断
            if (_socket.Poll(1000, SelectMode.SelectRead))
            {
                // 如果返回 true 且 Available 为 0，说明对方已经发送 FIN 包（拔线/断电）
                if (_socket.Available == 0)
                {
                    return false;
                }
            }

            // 为什么这能排除最小单片机影响？
            // 因为这是操作系统协议栈在底层通信，单片机只需要不关机，其 TCP 协议栈就会回复 ACK。
            // 不需要 SDK，也不需要应用层心跳。
            return true;
        }
        catch
        {
            // Any exception from Connected, Poll or Available is counted as a dead link.
            return false;
        }
    }

    public void Dispose()
    {
        _isDisposed = true;
        if (_socket != null)
        {
            _socket.Close();
            _socket.Dispose();
        }
    }

}
