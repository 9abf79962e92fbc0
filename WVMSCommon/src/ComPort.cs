using System.Collections.Generic;
using System.IO.Ports;

namespace WVMSCommon
{
    /// <summary>
    /// One serial port of this machine, shown by its name in a list.
    /// </summary>
    public class ComPort
    {
        public string PortName;

        public ComPort(string portName)
        {
            PortName = portName;
        }

        /// <summary>
        /// The machine's serial ports, sorted by name.
        /// </summary>
        public static List<ComPort> GetSerialPortList()
        {
            List<ComPort> list = new List<ComPort>();
            string[] names = SerialPort.GetPortNames();
            System.Array.Sort(names);
            foreach (string name in names)
            {
                list.Add(new ComPort(name));
            }
            return list;
        }

        public override string ToString()
        {
            return PortName;
        }
    }
}
