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
        private static readonly object locker = new object();
        public static Logger getInstance(){
            // The null check is made under the lock, so threads arriving together share one Logger
            // and the header is written once.
            lock(locker)
            if(log==null){
                log=new Logger();
            }
            return log;
        }
        public void writeLogfile(string[] exinfo){
            // One call appends at a time, so lines from several threads do not overwrite each other.
            lock(locker)
            try{
                using(StreamWriter writer=File.AppendText(logfile)){
                    // "{0:F}" is the full date/long time pattern of the current culture, so the
                    // timestamp text varies with locale.
                    writer.Write("{0:F}:     ",DateTime.Now);
                    // Each entry is followed by four spaces, including the last; a null array
                    // throws and lands in the catch below.
                    foreach (string s in exinfo)
                    {
                        writer.Write(s);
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
