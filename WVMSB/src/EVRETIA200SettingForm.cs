/*
 * Remote-control settings form that drives an external device over a serial port. On load it fills
 * the COM-port combo box and creates a SerialPortManager only if at least one port exists. Connect
 * opens or closes that port, and each direction button, or the matching arrow, Enter or Space key,
 * writes a fixed four-byte frame to it. The form shares the caller-assigned Video setting, reading
 * its saved port and writing back the port that opened. Closing stops listening and clears the
 * main form's reference to this form.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WVMSCommon;
using WVMSResourceCommon;

namespace WVMSB
{
    public partial class EVRETIA200SettingForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Must be assigned before the form loads, because Load reads Video.ComPort to pick the
        /// initial port.
        /// </summary>
        public WVMSBSetting_Video Video = null;

        #region Serial Port
        /// <summary>
        /// Stays null when no serial ports are found; KeyDown relies on this to ignore keys.
        /// </summary>
        public SerialPortManager SerialPortManager = null;
        #endregion

        public EVRETIA200SettingForm()
        {
            InitializeComponent();
            // Lets the form's KeyDown see arrow and Enter keys before the focused control does.
            this.KeyPreview = true;
            this.Text = MainInstance.I.Res.GetText(WVMSResProviderBase.TEXT_EVRETIA200) + " Setting";
        }

        private void EVRETIA200SettingForm_Load(object sender, EventArgs e)
        {
            List<ComPort> comPortList = ComPort.GetSerialPortList();
            if (comPortList.Count > 0)
            {
                int foundIdx = -1;
                // Adds every port and selects any whose name matches the saved one; with ports
                // COM1 and COM3 and a saved COM3, index 1 ends up selected.
                foreach (ComPort comPort in comPortList)
                {
                    int idx = comboBoxEdit_COM_Port.Properties.Items.Add(comPort);
                    if (Video.ComPort.CompareTo(comPort.PortName) == 0)
                    {
                        foundIdx = idx;
                        comboBoxEdit_COM_Port.SelectedIndex = foundIdx;
                    }
                }

                // Falls back to the first port when the saved name is not in the list.
                if (foundIdx < 0) comboBoxEdit_COM_Port.SelectedIndex = 0;

                #region Serial Port
                SerialPortManager = new SerialPortManager();
                #endregion
            }
            else
            {
                // With no ports there is no manager to send through, so every button is disabled.
                simpleButton_Connect.Enabled = false;
                simpleButton_Up.Enabled = false;
                simpleButton_Down.Enabled = false;
                simpleButton_Left.Enabled = false;
                simpleButton_Right.Enabled = false;
                simpleButton_Enter.Enabled = false;
                simpleButton_Exit.Enabled = false;
            }
        }

        private void EVRETIA200SettingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            #region Serial Port
            // Closes the port if it is still open when the window goes away.
            if (SerialPortManager != null) SerialPortManager.StopListening();
            #endregion

            // Clears the main form's field so it no longer refers to this closing instance.
            MainInstance.I.MainForm.settingForm_200 = null;
        }

        private void EVRETIA200SettingForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void EVRETIA200SettingForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (SerialPortManager == null) return;

            if (e.KeyCode == Keys.Up)
            {
                simpleButton_Up_Click(this, new EventArgs());
            }
            else if (e.KeyCode == Keys.Down)
            {
                simpleButton_Down_Click(this, new EventArgs());
            }
            else if (e.KeyCode == Keys.Left)
            {
                simpleButton_Left_Click(this, new EventArgs());
            }
            else if (e.KeyCode == Keys.Right)
            {
                simpleButton_Right_Click(this, new EventArgs());
            }
            else if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Space)
            {
                simpleButton_Enter_Click(this, new EventArgs());
            }
            else return;
            // Handled, so the focused button or combo box does not act on the key as well.
            e.Handled = true;
        }

        private void simpleButton_Connect_Click(object sender, EventArgs e)
        {
            #region Serial Port
            // Toggles the connection: opens the selected port when closed, otherwise closes it.
            if (!SerialPortManager.IsOpen())
            {
                ComPort selectedComPort = comboBoxEdit_COM_Port.SelectedItem as ComPort;
                if (selectedComPort != null)
                {
                    SerialPortManager.CurrentSerialSettings.PortName = selectedComPort.PortName;
                    // The baud rate always comes from MainInstance.BAUD_RATE; only the port name
                    // comes from the combo box.
                    SerialPortManager.CurrentSerialSettings.BaudRate = MainInstance.BAUD_RATE; // Target Serial Set
                    if (SerialPortManager.StartListening(null))
                    {
                        // Saved only after a successful open, so the next Load preselects a port
                        // known to work.
                        Video.ComPort = selectedComPort.PortName;
                        simpleButton_Connect.Text = "Disconnect";
                    }
                    else
                    {
                        // On failure the button text and Video.ComPort stay as they were.
                        XtraMessageBox.Show("Unable to Open Serial Port");
                    }
                }
            }
            else
            {
                SerialPortManager.StopListening();
                simpleButton_Connect.Text = "Connect";
            }
            #endregion
        }


        /// <summary>
        /// Each button handler sends a four-byte frame; the frames differ only in their third byte.
        /// </summary>
        private void simpleButton_Up_Click(object sender, EventArgs e)
        {
            SerialPortManager.WriteBytes(new byte[] { 0x02, 0x30, 0x01, 0x03 });
        }

        private void simpleButton_Down_Click(object sender, EventArgs e)
        {
            SerialPortManager.WriteBytes(new byte[] { 0x02, 0x30, 0x02, 0x03 });
        }

        private void simpleButton_Left_Click(object sender, EventArgs e)
        {
            SerialPortManager.WriteBytes(new byte[] { 0x02, 0x30, 0x08, 0x03 });
        }

        private void simpleButton_Right_Click(object sender, EventArgs e)
        {
            SerialPortManager.WriteBytes(new byte[] { 0x02, 0x30, 0x04, 0x03 });
        }

        private void simpleButton_Enter_Click(object sender, EventArgs e)
        {
            SerialPortManager.WriteBytes(new byte[] { 0x02, 0x30, 0x10, 0x03 });
        }

        private void simpleButton_Exit_Click(object sender, EventArgs e)
        {
            SerialPortManager.WriteBytes(new byte[] { 0x02, 0x30, 0x20, 0x03 });
        }
    }
}
