/*
 * Checks the System.log file in the working directory: after it is deleted, two calls must give a
 * header line plus one line per call, with padding after each item, and a null array must not
 * throw.
 */
using System;
using System.IO;
using Log;
using Xunit;

namespace Joy.Tests
{
    public class LoggerTests
    {
        [Fact]
        public void WriteLogfileMakesHeaderOnceThenOneLinePerCall()
        {
            File.Delete("System.log");
            Logger.getInstance().writeLogfile(new string[] { "a", "b" });
            Logger.getInstance().writeLogfile(new string[] { "c" });

            string[] lines = File.ReadAllLines("System.log");
            Assert.Equal(3, lines.Length);
            Assert.Equal("Logger Start ...............", lines[0]);
            Assert.EndsWith(":     a    b    ", lines[1]);
            Assert.EndsWith(":     c    ", lines[2]);

            Assert.Null(Record.Exception(() => Logger.getInstance().writeLogfile(null)));
        }
    }
}
