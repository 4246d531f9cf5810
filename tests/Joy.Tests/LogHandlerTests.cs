/*
 * Tests LogHandler's four levels against the file that log4net writes, and supplies Run and
 * AssertEntry to the other test classes. Each test logs with a label ending in Run, then reads the
 * whole file back to find the first line with the expected text. It checks the level between
 * spaces, the message prefix and the hex form of bytes.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Log;
using Xunit;

namespace Joy.Tests
{
    public class LogHandlerTests
    {
        /// <summary>
        /// 本次运行的标记,区分日志文件中以前运行留下的记录
        /// </summary>
        public static readonly string Run = DateTime.Now.Ticks.ToString();

        /// <summary>
        /// log4net.config指定的文件内容,log4net仍打开着它
        /// </summary>
        static string LogText()
        {
            // FileShare.ReadWrite lets the file open while the logger still writes to it, and the
            // file is looked for beside the test binaries, not in the working directory.
            using (FileStream fs = new FileStream(Path.Combine(AppContext.BaseDirectory, "LogHandler.log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(fs))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// 找到含text的一行,并检查其级别
        /// </summary>
        public static string AssertEntry(string level, string text)
        {
            // Splitting on newline leaves a carriage return on CRLF lines, which is trimmed before
            // return so that EndsWith checks work.
            string line = LogText().Split('\n').FirstOrDefault(l => l.Contains(text));
            Assert.True(line != null, "no entry: " + text);
            Assert.Contains(" " + level + " ", line);
            return line.TrimEnd('\r');
        }

        [Fact]
        public void LogErrorWritesExceptionTextAndBytes()
        {
            try
            {
                throw new InvalidOperationException("boom" + Run);
            }
            catch (Exception ex)
            {
                LogHandler.LogError("E1" + Run, ex);
                AssertEntry("ERROR", "-----:E1" + Run + "错误消息:boom" + Run);
                // The stack trace's first frame is searched in the whole text, not only in the
                // matched line.
                Assert.Contains(ex.StackTrace.Split('\n')[0].Trim(), LogText());
            }
            LogHandler.LogError("E2" + Run, "text");
            AssertEntry("ERROR", "-----:E2" + Run + "错误消息:text");
            LogHandler.LogError("E3" + Run, new byte[] { 0x12, 0xAB });
            AssertEntry("ERROR", "-----:E3" + Run + "错误消息:12AB");
        }

        [Fact]
        public void WarnInfoAndDebugWriteTheirForms()
        {
            LogHandler.LogWarn("W" + Run, "warn");
            AssertEntry("WARN", "-----在:W" + Run + "模块,警告信息:warn");
            LogHandler.LogInfo("I" + Run, "info");
            AssertEntry("INFO", "-----在:I" + Run + ",信息:info");
            LogHandler.LogDebug("D1" + Run, "debug");
            AssertEntry("DEBUG", "-----在:D1" + Run + "模块,信息:debug");
            LogHandler.LogDebug("D2" + Run, "msg", new byte[] { 0x01, 0xC3 });
            AssertEntry("DEBUG", "-----:D2" + Run + ":msg,01C3");
            LogHandler.LogDebug("D3" + Run, new byte[] { 0x7F });
            AssertEntry("DEBUG", "-----:D3" + Run + ":7F");
        }

        [Fact]
        public void EachEntryCarriesItsOwnTime()
        {
            LogHandler.LogInfo("T1" + Run, "first");
            Thread.Sleep(2000);
            DateTime now = DateTime.Now;
            // Truncates now to a whole second, so 10:15:07.640 becomes 10:15:07.000, and a logged
            // time printed without fractions still compares as not earlier.
            DateTime second = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond));
            LogHandler.LogInfo("T2" + Run, "second");
            string line = AssertEntry("INFO", "-----在:T2" + Run);
            string time = line.Substring(0, line.IndexOf("-----在:T2"));
            // 6 is the length of " INFO ", so the parsed text lies between the level and the
            // message, and it fails if T2 reused T1's time from two seconds before.
            Assert.True(DateTime.Parse(time.Substring(time.IndexOf(" INFO ") + 6)) >= second, line);
        }

        [Fact]
        public void BytesAreTwoUppercaseHexDigitsEachWithNoSeparator()
        {
            LogHandler.LogDebug("H1" + Run, new byte[] { 0x0A, 0xFF });
            Assert.EndsWith("-----:H1" + Run + ":0AFF", AssertEntry("DEBUG", "H1" + Run));
            // An empty array leaves nothing after the colon.
            LogHandler.LogDebug("H2" + Run, new byte[0]);
            Assert.EndsWith("-----:H2" + Run + ":", AssertEntry("DEBUG", "H2" + Run));
        }
    }
}
