/*
 * These tests open the real window against a fresh data folder and drive it through its controls,
 * without any controller. Each builds its form through ShowForm, which points CNST.DataPath at the
 * folder and sets the poll thread's stop flag before Form1's constructor makes the ServoComm. They
 * cover the first start, saving and restarting on the same folder, and Config refusing non-numeric
 * text.
 */
using System;
using System.IO;
using MyUtils;
using ServoCommNS;
using Xunit;

// The poll thread's stop flag and Config are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace StepDirConfig.Tests
{
    public class ConfigTests
    {
        /// <summary>
        /// Opens the window on the data folder dataPath, or on a new empty one. Unless poll is set, its
        /// poll thread ends at once.
        /// </summary>
        internal static Form1 ShowForm(string dataPath = null, bool poll = false)
        {
            // DataPath gets a trailing separator because Form1 appends file names straight to it.
            CNST.DataPath = dataPath ?? Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            // This must be set before the form is built, since Form1's constructor creates the
            // ServoComm.
            ServoComm.KillServoCommThread = !poll;
            Form1 f = new Form1();
            f.Show();
            return f;
        }

        [Fact]
        public void StartWritesTheDefaultsFileAndShowsIt()
        {
            Form1 f = ShowForm();
            Assert.True(File.Exists(CNST.DataPath + f.sc.ConfigurationFileRead));
            Assert.Equal("10000000", f.TBMotorStepsPerAxisRevPri.Text);
            Assert.Equal("0.43", f.TBOffTime.Text);
            Assert.Equal("5.36", f.TBSlewVelocityDPSPri.Text);
            Assert.Equal("2.1", f.TBAccelerationDPSPSPri.Text);
            Assert.Equal("32 Bit", f.BT32BitSec.Text);
            f.Close();
        }

        [Fact]
        public void SavedEditsComeBackOnTheNextStart()
        {
            Form1 f = ShowForm();
            f.TBSlewVelocitySec.Text = "4000000";
            // One click turns the primary button from "32 Bit" to "26 Bit" while the secondary
            // stays at "32 Bit", so the saved file has to keep the two apart.
            f.BT32BitPri.PerformClick();
            f.BTSave.PerformClick();
            f.Close();

            // Reopening on the same folder makes the constructor read back what BTSave wrote.
            f = ShowForm(CNST.DataPath);
            Assert.Equal("4000000", f.TBSlewVelocitySec.Text);
            Assert.Equal("26 Bit", f.BT32BitPri.Text);
            Assert.Equal("32 Bit", f.BT32BitSec.Text);
            f.Close();
        }

        [Fact]
        public void TextThatIsNotANumberIsNotTaken()
        {
            Form1 f = ShowForm();
            f.TBErrorGainPri.Text = "12x";
            // This is the exception that BTWrite_Click catches before anything is sent.
            Assert.Throws<FormatException>(() => Config.ControlsToVariables());
            f.TBErrorGainPri.Text = "1200";
            // An empty box is no number either, so once the gain parses, the call fails on
            // TBOffTime.
            f.TBOffTime.Text = "";
            Assert.Throws<FormatException>(() => Config.ControlsToVariables());
            f.Close();
        }
    }
}
