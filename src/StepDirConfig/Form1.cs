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

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            ServoComm.KillServoCommThread = true;
        }
    }
}
