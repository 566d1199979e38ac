/*
 * Builds the sorted list of serial port numbers offered for selection, falling back to 1 through
 * 15 when no number can be read.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace ServerWiFi
{
    public static class system
    {
        public static List<int> GetCOMList()
        {
            List<int> comList = new List<int>();
            String[] ports = SerialPort.GetPortNames();
            string comNum;
            bool exceptionOcurred = false;
            bool portOcurred = false;

            foreach (string port in ports)
            {
                try
                {
                    // Substring(3) drops the first three characters, so "COM12" leaves "12". A
                    // name shorter than three characters throws, which ends the loop and triggers
                    // the fallback.
                    comNum = GetComNumber(port.Substring(3));
                }
                catch (Exception)
                {
                    exceptionOcurred = true;
                    break;
                }
                // Names with no digits right after the prefix are skipped.
                if (comNum.Length == 0)
                    continue;
                portOcurred = true;
                comList.Add(Convert.ToInt32(comNum));
            }

            // The fallback list is 1 to 15, since the loop stops before 16. It replaces any
            // numbers already collected.
            if (exceptionOcurred || !portOcurred)
            {
                comList.Clear();
                for (int i = 1; i < 16; i++)
                    comList.Add(i);
            }

            comList.Sort();
            return comList;
        }

        /// <summary>
        /// Returns the leading run of digits, e.g. "12a" gives "12", "a" gives "" and "7" gives
        /// "7".
        /// </summary>
        private static string GetComNumber(string comNumber)
        {
            int counter=0;
            foreach (char c in comNumber)
            {
                if(Char.IsDigit(c))
                    counter++;
                else
                    return comNumber.Substring(0,counter);
            }
            return comNumber;
        }
    }
}
