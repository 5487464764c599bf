using System;
using System.Collections.Generic;

namespace LanraNo.Controlls
{
    public abstract class LogManager
    {
        public static void WriteLog(Exception ex, String className, List<String> methodNames, Object otherInformation)
        {
        }

        public LogManager()
        {
        }
    }
}
