/*
 * Holds one SMART attribute row: a name, four numbers and a status text, each set freely by the
 * caller. HasData treats a row whose four numbers are all zero as empty.
 */
using System;

namespace SystemHWMonitor.DevicesInfo
{
    public class SmartInfo
    {
        private string m_Attribute;
        private int m_Current;
        private int m_Worst;
        private int m_Threshold;
        private int m_Data;
        private string m_IsOK;

        public bool HasData
        {
            get
            {
                // Any nonzero number, including a negative one, makes the row count as data.
                // Attribute and IsOK are ignored.
                if (this.Current == 0
                    && this.Worst == 0
                    && this.Threshold == 0
                    && this.Data == 0)
                    return false;
                else
                    return true;
            }
        }
        public string Attribute
        {
            get { return m_Attribute; }
            set { m_Attribute = value; }
        }

        public int Current
        {
            get { return m_Current; }
            set { m_Current = value; }
        }

        public int Worst
        {
            get { return m_Worst; }
            set { m_Worst = value; }
        }

        public int Threshold
        {
            get { return m_Threshold; }
            set { m_Threshold = value; }
        }

        public int Data
        {
            get { return m_Data; }
            set { m_Data = value; }
        }

        public string IsOK
        {
            get { return m_IsOK; }
            set { m_IsOK = value; }
        }
        public SmartInfo()
        {
        }
        /// <summary>
        /// Sets only the name, so HasData stays false until a number is assigned.
        /// </summary>
        public SmartInfo(string attributeName)
        {
            this.Attribute = attributeName;
        }
    }
}
