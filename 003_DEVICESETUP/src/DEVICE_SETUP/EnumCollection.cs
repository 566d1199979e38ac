using System;
using System.Collections;

namespace DEVICE_SETUP
{
    /// <summary>
    /// The choices of an EnumParameter: names with their device values, in list order.
    /// </summary>
    public class EnumCollection
    {
        private ArrayList m_Names = new ArrayList();
        private ArrayList m_Values = new ArrayList();

        public void Add(string name, string value)
        {
            m_Names.Add(name);
            m_Values.Add(value);
        }
        public int Length
        {
            get { return m_Names.Count; }
        }
        /// <summary>
        /// The value of the named choice, or null.
        /// </summary>
        public string this[string name]
        {
            get
            {
                int i = m_Names.IndexOf(name);
                return i < 0 ? null : (string)m_Values[i];
            }
        }
        /// <summary>
        /// The value of the i-th choice, or null.
        /// </summary>
        public string this[int i]
        {
            get { return i < 0 || i >= m_Values.Count ? null : (string)m_Values[i]; }
        }
        /// <summary>
        /// The name of the choice with this value, or null (also for null).
        /// </summary>
        public string GetValueName(string value)
        {
            int i = m_Values.IndexOf(value);
            return i < 0 ? null : (string)m_Names[i];
        }
    }
}
