/*
 * Drives the logging library on loopback the way a location server would: one TCP terminal
 * connection is logged on accept, receive, send and break, in that order. It also logs one UDP
 * datagram with its sender, one caught parse exception and one Logger line, then prints where the
 * two log files are.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Joy;
using Log;

namespace Example
{
    /// <summary>
    /// 扮演调用本库的定位服务器:回环上的一个车台连接和一个UDP包
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            string mobile = "13800000000";

            // Port 0 lets the OS pick a free port, which the client then reads back from
            // LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            using (TcpClient client = new TcpClient(AddressFamily.InterNetwork))
            {
                client.Connect((IPEndPoint)listener.LocalEndpoint);
                using (Socket sk = listener.AcceptSocket())
                {
                    DataLog.GServerSaveAcceptDataLog(sk);

                    client.GetStream().Write(new byte[] { 0x7E, 0x01, 0x02, 0x7E }, 0, 4);
                    byte[] buffer = new byte[1024];
                    // One Receive returns the n bytes that have arrived, and copying exactly n
                    // keeps the unused tail of the buffer out of the logged hex.
                    int n = sk.Receive(buffer);
                    byte[] data = new byte[n];
                    Array.Copy(buffer, data, n);
                    DataLog.GServerSaveRecDataLog(data, sk, mobile);

                    byte[] reply = new byte[] { 0x7E, 0x80, 0x01, 0x7E };
                    sk.Send(reply);
                    DataLog.GServerSaveSendDataLog(reply, sk, mobile);

                    // Logged inside the using block, while sk is still open.
                    DataLog.GServerSaveBreakDataLog("车台断开", sk);
                }
            }
            listener.Stop();

            using (UdpClient server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            using (UdpClient terminal = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                terminal.Send(new byte[] { 0x7E, 0x02, 0x7E }, 3, (IPEndPoint)server.Client.LocalEndPoint);
                IPEndPoint from = null;
                // Receive blocks until the datagram arrives and fills from with the terminal's
                // endpoint, which is passed on to the log entry.
                byte[] data = server.Receive(ref from);
                DataLog.GServerSaveRecDataLog(data, mobile, from);
            }

            try
            {
                // Text with no digits makes int.Parse throw a FormatException, which gives a real
                // exception to log.
                int.Parse("车台");
            }
            catch (Exception ex)
            {
                DataLog.SaveExceptionInfor(ex);
            }

            Logger.getInstance().writeLogfile(new string[] { "Example", "done" });

            Console.WriteLine(Path.GetFullPath("System.log"));
            Console.WriteLine(Path.Combine(AppContext.BaseDirectory, "LogHandler.log"));
        }
    }
}
