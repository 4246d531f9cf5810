using System;
using System.IO;


namespace Log
{
    public class Logger
    {
        /// <summary>
        /// Relative path, so the file lands in the process's current working directory, not beside
        /// the assembly.
        /// </summary>
        private  string logfile;
        private Logger(){
            try{
                logfile = "System.log";
                // The header line is written only when the file is first created; later runs
                // append to the existing file.
                if(!File.Exists(logfile)){
                    using(StreamWriter writer=File.CreateText(logfile)){
                        writer.WriteLine("Logger Start ...............");
                    }
                }
            }catch(Exception e){
                Console.WriteLine(e.StackTrace);
                Console.WriteLine(e.Source+":"+e.Message);
            }
        }
        private static Logger log;
        public static Logger getInstance(){
            // The null check is not synchronized; two threads arriving together can each construct
            // a Logger, and the last assignment wins.
            if(log==null){
                log=new Logger();
            }
            return log;
        }
        public void writeLogfile(string[] exinfo){
            try{
                using(StreamWriter writer=File.AppendText(logfile)){
                    string ss;
                    // "{0:F}" is the full date/long time pattern of the current culture, so the
                    // timestamp text varies with locale.
                    writer.Write("{0:F}:     ",DateTime.Now);
                    // Each entry is followed by four spaces, including the last; a null array
                    // throws and lands in the catch below.
                    foreach (string s in exinfo)
                    {
						ss = s;
                        writer.Write(ss);
                        writer.Write("    ");
                    }
                    writer.WriteLine();
                    writer.Flush();
                }
            }catch(Exception e){
               
                Console.WriteLine(e.Source+":"+e.Message);
            }
        }
    }
}
