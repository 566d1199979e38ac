using System;
using System.IO;

namespace FenriZa
{
    static class myDebug
    {
        /// <summary>
        /// Path and name are joined with a backslash at write time, so a path set here must not end
        /// with one.
        /// </summary>
        private static string m_strFilePath = "\\Storage Card";
        private static string m_strFileName = "Debug.txt";


        /// <summary>
        /// Debug File Path
        /// </summary>
        public static String DebugFilePath
        {
            get
            {
                return m_strFilePath;
            }
            set
            {
                m_strFilePath = value;
            }
        }// Of property DebugFilePath

        /// <summary>
        /// Debug File Name
        /// </summary>
        public static String DebugFileName
        {
            get
            {
                return m_strFileName;
            }
            set
            {
                m_strFileName = value;
            }
        }// Of property DebugFileName


        /// <summary>
        /// Debugging procedure which writes a debug message to a file
        /// </summary>
        /// <param name="Message">Debug message</param>
        public static void DebugToFile(String Message)
        {
            //...Create the file path
            String strPath = m_strFilePath + "\\" + m_strFileName;

            //...Get the current system time for the message
            String strMessage = System.DateTime.Now.ToString();
            // Each line is the local time, a tab, then the message, so the file splits into two
            // tab-separated columns.
            strMessage += "\t" + Message;

            // Opening with append true creates the file if absent and keeps earlier lines; a
            // missing directory or locked file throws here.
            StreamWriter sw = new System.IO.StreamWriter(strPath, true);

            sw.WriteLine(strMessage);

            // Closing flushes the line and frees the file, so every call opens it fresh and no
            // handle is held between calls.
            sw.Close();
        }// Of procedure DebugToFile

    }
}
