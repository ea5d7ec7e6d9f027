/*
 * Holds the settings of one device: a use flag, sender type, port name, CRM code and serial line
 * parameters (baud rate as text, data bits, parity, stop bits). Values pass through plain getters
 * and setters with no validation.
 */
using System;

namespace NSCommon
{
    public class DeviceInfo
    {
        private int m_Use;
        private int m_Type;
        private String m_Port;
        /// <summary>
        /// Set to -1 by the constructor and stays so until setCRM is called; it is a plain int, so
        /// any value is accepted.
        /// </summary>
        private int m_CRMCode;      
        /// <summary>
        /// The constructor does not set the baud rate or the other serial fields, so the baud rate
        /// stays null and data bits, parity and stop bits stay 0 until set.
        /// </summary>
        private String m_BaudRate;
        private int m_DataBits;
        private int m_Parity;
        private int m_StopBits;

        public DeviceInfo()
        {
            m_Use = 0;
            m_Type = 0;
            m_Port = "";
            m_CRMCode = -1; 
        }
        
        public Boolean getUse()
        {
            // Only exactly 1 counts as in use; 0, -1, 2 or any other value gives false.
            if (m_Use == 1)
                return true;

            return false;
        }

        public int getSenderType()
        {
            return m_Type;
        }

        public String getPort()
        {
            return m_Port;
        }
        public String getBaudRate()
        {
            return m_BaudRate;
        }
        public int getDataBits()
        {
            return m_DataBits;
        }
        public int getParity()
        {
            return m_Parity;
        }
        public int getStopBits()
        {
            return m_StopBits;
        }
        public int getCRM()
        {
            return m_CRMCode;
        }

        public void setSenderType(int nType)
        {
            m_Type = nType;
        }

        public void setUse(int nUse)
        {
            m_Use = nUse;
        }

        public void setPort(String port)
        {
            m_Port = port;
        }
        public void setCRM(int crm)
        {
            m_CRMCode = crm;
        }
        public void setBaudRate(String data)
        {
            m_BaudRate = data;
        }
        public void setDataBits(int data)
        {
            m_DataBits = data;
        }
        public void setParity(int data)
        {
            m_Parity = data;
        }
        public void setStopBits(int data)
        {
            m_StopBits = data;
        }
    }
}
