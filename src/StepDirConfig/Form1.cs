using System;
using System.Windows.Forms;
using MyUtils;
using ServoCommNS;

namespace StepDirConfig
{
    /// <summary>
    /// The one window: the mount's settings, as Config reads and writes them, over one ServoComm.
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// True only when the program has a console to write to; ServoComm writes its progress there.
        /// </summary>
        internal static bool ConsolePresent = !Console.IsOutputRedirected;

        internal ServoComm sc;

        public Form1()
        {
            InitializeComponent();
            Config.mom = this;
            sc = new ServoComm(CNST.DefLoopTime);
            TMStatus.Interval = sc.TimerVal;
            Config.ReadConfig(CNST.DataPath + sc.ConfigurationFileRead);
        }

        private void BT32Bit_Click(object sender, EventArgs e)
        {
            Button b = (Button)sender;
            if (b.Text.IndexOf("32") >= 0) b.Text = "26 Bit";
            else b.Text = "32 Bit";
        }

        private void BTSave_Click(object sender, EventArgs e)
        {
            Config.WriteConfig(CNST.DataPath + sc.ConfigurationFile);
        }

        /// <summary>
        /// Connects on the chosen port number and starts the poll loop, or disconnects. The poll loop,
        /// once started, keeps running; while the port is closed it finds nothing to read.
        /// </summary>
        private void BTConnect_Click(object sender, EventArgs e)
        {
            if (sc.scsp.PortOpen)
            {
                sc.scDisablePort();
                TMStatus.Stop();
                BTConnect.Text = "Connect";
                LBStatus.Text = "Not connected";
                return;
            }
            sc.scInitPort((int)NUPort.Value);
            if (!sc.scsp.PortOpen) return;
            sc.Started = true;
            BTConnect.Text = "Disconnect";
            TMStatus.Start();
            BTRead_Click(sender, e);
        }

        /// <summary>
        /// The poll loop reads the configuration; the timer shows it.
        /// </summary>
        private void BTRead_Click(object sender, EventArgs e)
        {
            sc.ReceiveConfigFault = 0;
            sc.ReceiveConfig = true;
        }

        /// <summary>
        /// The poll loop writes the window's configuration and reads it back to verify it.
        /// </summary>
        private void BTWrite_Click(object sender, EventArgs e)
        {
            try
            {
                Config.ControlsToVariables();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Reading Configuration from the window! ex=" + ex.Message);
                return;
            }
            sc.ConfigToScpCfg();
            sc.SendConfigFault = 0;
            sc.SendConfig();
        }

        private void BTSend_Click(object sender, EventArgs e)
        {
            sc.SendString = TBCommand.Text;
        }

        /// <summary>
        /// Shows what the poll loop has read. X is the altitude axis, Y the azimuth axis.
        /// </summary>
        private void TMStatus_Tick(object sender, EventArgs e)
        {
            LBStatus.Text = "Firmware version: " + sc.FirmwareVersion + "   Serial number: " + sc.serialNum +
                "\nSlew speed  Al: " + sc.slewSpeedAl + "   Az: " + sc.slewSpeedAz +
                "\nMotor  Al: " + sc.DecMot + "   Az: " + sc.RAMot +
                "\nEncoder  Al: " + sc.DecScp + "   Az: " + sc.RAScp +
                "\nError  Al: " + sc.XError + "   Az: " + sc.YError +
                "\nVolts: " + sc.CPUVolts + "   Temperature: " + sc.CTemp +
                "\nLimit +/-  Al: " + sc.LimitPlusAl + "/" + sc.LimitMinusAl + "   Az: " + sc.LimitPlusAz + "/" + sc.LimitMinusAz +
                "\nHome  Al: " + sc.HomeAl + "   Az: " + sc.HomeAz;
            LBReply.Text = sc.SerResponse;

            if (sc.ReceiveConfigFault == 30)
            {
                Config.VariablesToControls();
                LBConfig.Text = "Configuration read from the controller";
                sc.ReceiveConfigFault = 0;
            }
            else if (sc.ReceiveConfigFault == -30)
            {
                LBConfig.Text = "Reading the configuration failed";
                sc.ReceiveConfigFault = 0;
            }

            if (sc.SendConfigFault == 30)
            {
                LBConfig.Text = "Configuration written and verified";
                sc.SendConfigFault = 0;
            }
            else if (sc.SendConfigFault == -30)
            {
                LBConfig.Text = "Writing the configuration failed";
                sc.SendConfigFault = 0;
            }
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            ServoComm.KillServoCommThread = true;
        }
    }
}
