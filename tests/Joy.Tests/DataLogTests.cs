/*
 * Checks each DataLog entry point by calling it on real loopback endpoints and then finding the
 * expected line in the log file through AssertEntry. Each test builds its expected text from the
 * same data, mobile and peer it passed in, so the assertions pin down the prefix, field order and
 * separators of every message form. Values that carry Run, or fresh random bytes, keep lines from
 * earlier runs or other tests from matching, because AssertEntry takes the first line that
 * contains the text.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Xunit;
using static Joy.Tests.LogHandlerTests;

namespace Joy.Tests
{
    public class DataLogTests
    {
        /// <summary>
        /// Sixteen random bytes per run, and Hex is their expected log form: uppercase digits with
        /// no separator, so bytes 0A FF become 0AFF.
        /// </summary>
        static readonly byte[] Data = Guid.NewGuid().ToByteArray();
        static readonly string Hex = Convert.ToHexString(Data);
        static readonly string Mobile = "138" + Run;

        /// <summary>
        /// 回环上接受一个TCP连接,peer为客户端的address:port
        /// </summary>
        static Socket Accept(TcpClient client, out string peer)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            client.Connect((IPEndPoint)listener.LocalEndpoint);
            Socket sk = listener.AcceptSocket();
            // Stopping the listener after its single accept leaves the accepted socket usable.
            listener.Stop();
            peer = client.Client.LocalEndPoint.ToString();
            return sk;
        }

        [Fact]
        public void GServerTcpTraffic()
        {
            string peer;
            using (TcpClient client = new TcpClient(AddressFamily.InterNetwork))
            using (Socket sk = Accept(client, out peer))
            {
                DataLog.GServerSaveAcceptDataLog(sk);
                DataLog.GServerSaveRecDataLog(Data, sk, Mobile);
                // Without a mobile, the entry drops the mobile label and value, so its expected
                // text is not a substring of the previous entry's.
                DataLog.GServerSaveRecDataLog(Data, sk);
                DataLog.GServerSaveSendDataLog(Data, sk, Mobile);
                DataLog.GServerSaveBreakDataLog("bye" + Run, sk);
            }
            // Asserted after the using block, since the entries were already written while the
            // socket was open.
            AssertEntry("DEBUG", "-----在:接受车台连接模块,信息:" + peer);
            AssertEntry("DEBUG", "-----:TCP收到车台数据:手机号:" + Mobile + "," + peer + "," + Hex);
            AssertEntry("DEBUG", "-----:TCP收到车台数据:" + peer + "," + Hex);
            AssertEntry("DEBUG", "-----:TCP发送车台数据:手机号:" + Mobile + "," + peer + "," + Hex);
            AssertEntry("DEBUG", "-----在:断开车台连接模块,信息:" + peer + ",bye" + Run);
        }

        [Fact]
        public void GServerUdpTraffic()
        {
            using (UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                IPEndPoint ep = (IPEndPoint)udp.Client.LocalEndPoint;
                DataLog.GServerSaveSendDataLog(Data, ep, Mobile);
                DataLog.GServerSaveRecDataLog(Data, "139" + Run);
                DataLog.GServerSaveRecDataLog(Data, "137" + Run, ep);
                AssertEntry("DEBUG", "-----:UDP发送车台数据:手机号:" + Mobile + "," + ep + "," + Hex);
                // The overload without an endpoint leaves that field empty, which gives two commas
                // before the hex.
                AssertEntry("DEBUG", "-----:UDP收到车台数据:手机号:139" + Run + ",," + Hex);
                AssertEntry("DEBUG", "-----:UDP收到车台数据:手机号:137" + Run + "," + ep + "," + Hex);
            }
        }

        [Fact]
        public void GServerDataLogUsesMobileAsModule()
        {
            // The mobile value fills the module slot of the generic module message.
            DataLog.GServerSaveDataLog("msg", Mobile);
            AssertEntry("DEBUG", "-----在:" + Mobile + "模块,信息:msg");
        }

        [Fact]
        public void SaveExceptionInforLogsSystemErrors()
        {
            DataLog.SaveExceptionInfor(new Exception("ex" + Run));
            DataLog.SaveExceptionInfor("text" + Run);
            // All three overloads log at ERROR under one prefix, carrying the exception's message,
            // the text itself, or the bytes as hex.
            DataLog.SaveExceptionInfor(Data);
            AssertEntry("ERROR", "-----:系统异常错误消息:ex" + Run);
            AssertEntry("ERROR", "-----:系统异常错误消息:text" + Run);
            AssertEntry("ERROR", "-----:系统异常错误消息:" + Hex);
        }

        [Fact]
        public void MServerClientConnections()
        {
            string peer;
            string op = "op" + Run;
            using (TcpClient client = new TcpClient(AddressFamily.InterNetwork))
            using (Socket sk = Accept(client, out peer))
            {
                DataLog.MServerSaveAcceptDataLog(sk);
                DataLog.MServerSaveRecDataLog(Data, sk, op);
                DataLog.MServerSaveSendDataLog(Data, sk, op);
                DataLog.MServerSaveBreakDataLog("bye" + Run, sk);
            }
            AssertEntry("DEBUG", "-----在:接受客户端连接模块,信息:" + peer);
            AssertEntry("DEBUG", "-----:接收客户端数据:操作员:" + op + "," + peer + "," + Hex);
            AssertEntry("DEBUG", "-----:发送客户端数据:操作员:" + op + "," + peer + "," + Hex);
            AssertEntry("DEBUG", "-----在:断开客户端连接模块,信息:" + peer + ",bye" + Run);
        }

        [Fact]
        public void DllAndInterCentreData()
        {
            // Fresh bytes for each call matter here because the MServer and Client receive entries
            // share one prefix, and only the data tells their lines apart.
            byte[] mRec = Guid.NewGuid().ToByteArray(), mSend = Guid.NewGuid().ToByteArray();
            byte[] cRec = Guid.NewGuid().ToByteArray(), cSend = Guid.NewGuid().ToByteArray();
            DataLog.MServerSaveRecDataLog(mRec);
            DataLog.MServerSaveSendDataLog(mSend);
            DataLog.ClientSaveRecDataLog(cRec);
            DataLog.ClientSaveSendDataLog(cSend);
            AssertEntry("DEBUG", "-----:收到Dll数据:" + Convert.ToHexString(mRec));
            AssertEntry("DEBUG", "-----:发送中心间数据:" + Convert.ToHexString(mSend));
            AssertEntry("DEBUG", "-----:收到Dll数据:" + Convert.ToHexString(cRec));
            AssertEntry("DEBUG", "-----:发送Dll数据:" + Convert.ToHexString(cSend));
        }
    }
}
