/*
 * Appends each line, plus a newline, to hmi_log.txt in the working directory, and writes it to the
 * console when echo is set.
 */
using System;
using System.IO;

namespace QueryInterpreter
{
    public static class Utils
    {
        public const string LogFileName = "hmi_log.txt";

        public static void Log2File(string line, bool echo)
        {
            File.AppendAllText(LogFileName, line + Environment.NewLine);
            if (echo)
            {
                Console.WriteLine(line);
            }
        }
    }
}
