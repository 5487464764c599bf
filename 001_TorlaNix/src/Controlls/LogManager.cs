using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;

namespace TorlaNix.Controlls
{
    public abstract class LogManager
    {
        /// <summary>
        /// Appends one entry to TorlaNix.log beside the program; logging never throws.
        /// </summary>
        public static void WriteLog(Exception ex, String className, List<String> methodNames, Object otherInformation = null)
        {
            try
            {
                string path = Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath), "TorlaNix.log");
                string methods = methodNames == null ? "" : string.Join(" > ", methodNames.ToArray());
                string other = otherInformation == null ? "" : Environment.NewLine + JsonConvert.SerializeObject(otherInformation);
                File.AppendAllText(path, string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} [{2}] {3}{4}{5}{6}", DateTime.Now, className, methods, ex, other, Environment.NewLine, Environment.NewLine));
            }
            catch (Exception)
            {
            }
        }

        public LogManager()
        {
        }
    }
}
