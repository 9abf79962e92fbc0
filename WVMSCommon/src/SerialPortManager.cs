using System;
using System.IO.Ports;

namespace WVMSCommon
{
    /// <summary>
    /// Opens one serial port with CurrentSerialSettings and writes to it.
    /// </summary>
    public class SerialPortManager
    {
        public class SerialSettings
        {
            public string PortName = string.Empty;
            public int    BaudRate = 9600;
        }

        public SerialSettings CurrentSerialSettings = new SerialSettings();

        private SerialPort _serialPort = null;

        /// <summary>
        /// Closes any open port, then opens CurrentSerialSettings' port (8N1); dataReceived, when
        /// given, is called as data arrives. Returns false when the port cannot be opened.
        /// </summary>
        public bool StartListening(SerialDataReceivedEventHandler dataReceived)
        {
            StopListening();

            SerialPort port = new SerialPort(CurrentSerialSettings.PortName, CurrentSerialSettings.BaudRate, Parity.None, 8, StopBits.One);
            try
            {
                port.Open();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("[SerialPortManager] " + ex.Message);
                port.Dispose();
                return false;
            }

            if (dataReceived != null) port.DataReceived += dataReceived;
            _serialPort = port;
            return true;
        }

        public void StopListening()
        {
            if (_serialPort != null)
            {
                _serialPort.Close();
                _serialPort = null;
            }
        }

        public bool IsOpen()
        {
            return _serialPort != null && _serialPort.IsOpen;
        }

        /// <summary>
        /// Does nothing while no port is open.
        /// </summary>
        public void WriteBytes(byte[] data)
        {
            if (IsOpen())
            {
                _serialPort.Write(data, 0, data.Length);
            }
        }
    }
}
