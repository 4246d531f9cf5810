/*
 * Static wrappers that turn a payload and its peer (socket endpoint, phone number or operator
 * name) into a label plus a context string, then hand both to LogHandler. Nearly every call
 * becomes one Debug entry; the SaveExceptionInfor overloads write Error entries. The class keeps
 * no state, so calls may come in any order. Payload bytes are written as uppercase hex by
 * LogHandler, so a null array throws there and an empty one adds no hex digits.
 */
using System;

using Log;
using System.Net.Sockets;
using System.Net;

namespace Joy
{
    /// <summary>
    /// Every member is static, so the public constructor is not needed to use any method.
    /// </summary>
    public   class DataLog
    {
        public DataLog(){}












        #region GServer日志纪录

        /// <summary>
        /// 定位服务器发送数据
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="sk">Socket对象</param>
        /// <param name="mobile">手机号</param>
        public static void GServerSaveSendDataLog(byte[] data,Socket sk, string mobile)
        {
            // RemoteEndPoint is read twice and cast to IPEndPoint, so the socket must still be
            // connected and not disposed, or this line throws before anything is logged.
            string logModule = "手机号:" + mobile + "," + ((IPEndPoint)sk.RemoteEndPoint).Address + ":" + ((IPEndPoint)sk.RemoteEndPoint).Port;

            // The label becomes LogHandler's Module and logModule its Message, so the entry reads
            // time-----:label:phone,addr:port,hex; data {0x7E,0x01} gives hex 7E01.
            LogHandler.LogDebug("TCP发送车台数据", logModule, data);
        }


        /// <summary>
        /// 定位服务器收到数据
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="sk">Socket对象</param>
        /// <param name="mobile">手机号</param>
        public static void GServerSaveRecDataLog(byte[] data,Socket sk, string mobile)
        {
            // Same context format as the TCP send log, so sent and received entries differ only by
            // label.
            string logModule = "手机号:" + mobile + "," + ((IPEndPoint)sk.RemoteEndPoint).Address + ":" + ((IPEndPoint)sk.RemoteEndPoint).Port;

            LogHandler.LogDebug("TCP收到车台数据", logModule, data);
        }


        /// <summary>
        /// 定位服务器发送数据(Udp)
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="m_IPEndPoint">IPEndPoint对象</param>
        /// <param name="mobile">手机号</param>
        public static void GServerSaveSendDataLog(byte[] data,IPEndPoint m_IPEndPoint, string mobile)
        {
            // The endpoint is passed in directly, so no socket state is needed; a null endpoint
            // throws here.
            string logModule = "手机号:" + mobile + "," + m_IPEndPoint.Address + ":" + m_IPEndPoint.Port;

            LogHandler.LogDebug("UDP发送车台数据", logModule, data);
        }


        /// <summary>
        /// 定位服务器收到数据(Udp)
        /// </summary>
        /// <param name="data">数据</param>

        /// <param name="mobile">手机号</param>
        public static void GServerSaveRecDataLog(byte[] data, string mobile)
        {
            // With no endpoint the context ends in a comma, and LogHandler adds another before the
            // hex, giving phone,,hex.
            string logModule = "手机号:" + mobile + ",";

            LogHandler.LogDebug("UDP收到车台数据", logModule, data);
        }
        /// <summary>
        /// 定位服务器收到数据(Udp)
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="mobile">手机号</param>
        /// <param name="m_IPEndPoint">IPEndPoint</param>
        public static void GServerSaveRecDataLog(byte[] data, string mobile, IPEndPoint m_IPEndPoint)
        {
            // Same format as the TCP receive log, but the address comes from the given endpoint.
            string logModule = "手机号:" + mobile + "," + m_IPEndPoint.Address + ":" + m_IPEndPoint.Port;

            LogHandler.LogDebug("UDP收到车台数据", logModule, data);
        }


        /// <summary>
        /// 定位服务器收到数据(Tcp)
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="sk">Socket对象</param>

        public static void GServerSaveRecDataLog(byte[] data,Socket sk)
        {
            // Used when no phone number is known yet, so the entry carries only the peer address
            // and port.
            string logModule = ((IPEndPoint)sk.RemoteEndPoint).Address + ":" + ((IPEndPoint)sk.RemoteEndPoint).Port;

            LogHandler.LogDebug("TCP收到车台数据", logModule, data);
        }

        /// <summary>
        /// 定位服务器断开连接
        /// </summary>
        /// <param name="msg">数据</param>
        /// <param name="sk">Socket对象</param>
        public static void GServerSaveBreakDataLog(string msg, Socket sk)
        {
            // The socket's endpoint is read here, so this must run before the socket is closed or
            // disposed.
            string logModule = ((IPEndPoint)sk.RemoteEndPoint).Address + ":" + ((IPEndPoint)sk.RemoteEndPoint).Port;

            // The two-string LogDebug is used, so the entry takes that overload's wording (module,
            // then info) and contains no hex.
            LogHandler.LogDebug("断开车台连接", logModule + "," + msg);
        }

        /// <summary>
        /// 接受车台连接
        /// </summary>
        /// <param name="sk">Socket对象</param>
        public static void GServerSaveAcceptDataLog( Socket sk)
        {
            string logModule = ((IPEndPoint)sk.RemoteEndPoint).Address + ":" + ((IPEndPoint)sk.RemoteEndPoint).Port;

            // Logs only the remote address and port of the newly accepted socket.
            LogHandler.LogDebug("接受车台连接", logModule);
        }

        public static void GServerSaveDataLog(string msg, string mobile)
        {
            // The phone number is used as the module name and msg as the text.
            LogHandler.LogDebug(mobile, msg);
        }

        #endregion

        #region 系统异常日志纪录

        /// <summary>
        /// 系统异常信息
        /// </summary>
        /// <param name="ex">异常信息</param>
        public static void SaveExceptionInfor(Exception ex)
        {
            // Writes the exception message followed by its stack trace at Error level.
            LogHandler.LogError("系统异常", ex);
        }

        /// <summary>
        /// 系统异常信息
        /// </summary>
        /// <param name="ex">异常信息</param>
        public static void SaveExceptionInfor(string ex)
        {
            LogHandler.LogError("系统异常", ex);
        }


        /// <summary>
        /// 系统异常信息
        /// </summary>
        /// <param name="data">异常信息</param>
        public static void SaveExceptionInfor(byte[] data)
        {
            // The bytes are written as hex at Error level, with no separator between bytes.
            LogHandler.LogError("系统异常", data);
        }


        #endregion


        #region 循环控制日志纪录
        #endregion


        #region 监控Dll日志



        /// <summary>
        /// 监控服务器收到数据
        /// </summary>
        /// <param name="data">数据</param>
        /// 
        public static void MServerSaveRecDataLog(byte[] data)
        {
            // Same label as ClientSaveRecDataLog, so entries from the two methods look alike.
            LogHandler.LogDebug("收到Dll数据", data);
        }

        /// <summary>
        /// 监控服务器发送数据
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="sk">Socket对象</param>
        /// <param name="m_operator">操作员</param>
        public static void MServerSaveSendDataLog(byte[] data, Socket sk,string m_operator)
        {
            // Same endpoint rule as the vehicle-terminal logs: the socket must still be open.
            string logModule = "操作员:" + m_operator + "," + ((IPEndPoint)sk.RemoteEndPoint).Address + ":" + ((IPEndPoint)sk.RemoteEndPoint).Port;

            LogHandler.LogDebug("发送客户端数据", logModule, data);
        }
        /// <summary>
        /// 监控服务器发送数据
        /// </summary>
        /// <param name="data">数据</param>
      
        public static void MServerSaveSendDataLog(byte[] data )
        {
        
            // No peer is given, so the entry is just the label and the hex.
            LogHandler.LogDebug("发送中心间数据", data);
        }

        /// <summary>
        /// 连接监控服务器
        /// </summary>
        /// 
        /// <param name="sk">Socket对象</param>
        public static void MServerSaveAcceptDataLog( Socket sk)
        {
           
            // Reads the endpoint of the accepted client socket.
            string logModule = ((IPEndPoint)sk.RemoteEndPoint).Address + ":" + ((IPEndPoint)sk.RemoteEndPoint).Port;

            LogHandler.LogDebug("接受客户端连接", logModule);
        }

        /// <summary>
        /// 监控服务器断开连接
        /// </summary>
        /// <param name="msg">数据</param>
        /// <param name="sk">Socket对象</param>
        public static void MServerSaveBreakDataLog(string msg, Socket sk)
        {
            string logModule =((IPEndPoint)sk.RemoteEndPoint).Address +":"+((IPEndPoint)sk.RemoteEndPoint).Port;

            // Context is addr:port followed by the reason text.
            LogHandler.LogDebug("断开客户端连接", logModule + "," + msg);
        }

        /// <summary>
        /// 监控服务器收到数据
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="sk">Socket对象</param>
        ///  <param name="m_operator">操作员</param>
        public static void MServerSaveRecDataLog(byte[] data,Socket sk,string m_operator)
        {
            string logModule = "操作员:" + m_operator + "," + ((IPEndPoint)sk.RemoteEndPoint).Address + ":" + ((IPEndPoint)sk.RemoteEndPoint).Port;

            // The label differs from the send log, which tells the two directions apart.
            LogHandler.LogDebug("接收客户端数据", logModule, data);
        }


        /// <summary>
        /// 监控Dll收到数据
        /// </summary>
        /// <param name="data">数据</param>
        ///  
        public static void ClientSaveRecDataLog(byte[] data)
        {
            LogHandler.LogDebug("收到Dll数据", data);
        }


        /// <summary>
        /// 监控Dll发送数据
        /// </summary>
        /// <param name="data">数据</param>
        ///  
        public static void ClientSaveSendDataLog(byte[] data)
        {
            // Writes the label and the payload hex only.
            LogHandler.LogDebug("发送Dll数据", data);
        }
        #endregion
    }
}
