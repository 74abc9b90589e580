using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ServoCommNS;
using Xunit;

namespace StepDirConfig.Tests
{
    /// <summary>
    /// The controller stand-in on a pseudo-terminal that socat links to COM1 in a new folder, which
    /// becomes the working directory while it runs.
    /// </summary>
    sealed class StandIn : IDisposable
    {
        readonly Process socat;
        /// <summary>
        /// The constructor moves the process into the new folder so that CommBase opens COM1 there
        /// as a relative file; Dispose moves it back.
        /// </summary>
        readonly string oldDirectory = Directory.GetCurrentDirectory();

        internal StandIn()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ControllerStandIn.exe");
            // raw,echo=0 passes the binary replies through unchanged and keeps the terminal from
            // echoing commands back.
            socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=COM1 EXEC:\"mono " + exe + "\"") { WorkingDirectory = dir, UseShellExecute = false });
            Directory.SetCurrentDirectory(dir);
            // socat makes the link a moment after it starts, so the test polls for it.
            Assert.True(Until(() => File.Exists("COM1")), "socat made no COM1");
            // The stand-in answers once mono has started it.
            using (FileStream port = new FileStream("COM1", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))
            {
                port.Write(Encoding.ASCII.GetBytes("XV\r"), 0, 3);
                // Read blocks until bytes come, so it runs on a task with a 20 s limit instead of
                // hanging the test.
                Assert.True(Task.Run(() => port.Read(new byte[16], 0, 16)).Wait(20000), "the stand-in does not answer");
            }
        }

        public void Dispose()
        {
            // The directory is restored before socat is ended and waited for, so the next StandIn
            // starts from the same place.
            Directory.SetCurrentDirectory(oldDirectory);
            socat.Kill();
            socat.WaitForExit();
        }

        /// <summary>
        /// Runs the window's messages until done holds, for at most 10 s.
        /// </summary>
        internal static bool Until(Func<bool> done)
        {
            // 200 rounds of 50 ms make the 10 s; DoEvents lets the status timer's Tick run on this
            // thread, which is the only way the labels change while the test waits.
            for (int i = 0; i < 200 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // done is checked once more, so a condition met during the last sleep still counts.
            return done();
        }

        /// <summary>
        /// Opens the window with its poll loop running and connects it to the stand-in.
        /// </summary>
        internal static Form1 Connect()
        {
            // poll true leaves the stop flag clear, so the poll loop keeps serving the connection.
            Form1 f = ConfigTests.ShowForm(null, true);
            // The button reads Disconnect only when the port opened; the click also requests a
            // configuration read.
            f.BTConnect.PerformClick();
            Assert.Equal("Disconnect", f.BTConnect.Text);
            return f;
        }

        /// <summary>
        /// Closes the window and waits for its poll thread to end.
        /// </summary>
        internal static void Close(Form1 f)
        {
            // Closing runs Form1_FormClosed, which sets the stop flag; the private LoopThread is
            // then joined so the poll loop has ended before the next test.
            f.Close();
            ((Thread)typeof(ServoComm).GetField("LoopThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f.sc)).Join();
        }
    }

    public class ControllerTests
    {
        [Fact]
        public void ConnectedWindowShowsWhatTheControllerHolds()
        {
            using (new StandIn())
            {
                Form1 f = StandIn.Connect();
                ServoComm sc = f.sc;
                // Both must hold: a nonzero mS_Counter and the serial number already in the status
                // label, which only the timer's Tick writes.
                Assert.True(StandIn.Until(() => sc.mS_Counter > 0 && f.LBStatus.Text.Contains("Serial number: 1234")));
                Assert.Equal(3.5, sc.FirmwareVersion);
                Assert.Equal("3000000", sc.slewSpeedAl);
                Assert.Equal("3000000", sc.slewSpeedAz);
                Assert.Equal(12, sc.XError);
                Assert.Equal(-7, sc.YError);
                // from the status line
                Assert.Equal(120000, sc.DecMot);
                Assert.Equal(-1250, sc.RAScp);
                Assert.Equal(40, sc.XMotCur);
                // The status line sends V124, in tenths of a volt.
                Assert.Equal(12.4, sc.CPUVolts);
                // from XXS
                Assert.Equal(0x234, sc.XAIn);
                Assert.Equal(0x123, sc.YAIn);
                // flagsX sets the plus limit and home on altitude, and flagsY the minus limit on
                // azimuth.
                Assert.True(sc.LimitPlusAl && sc.HomeAl && sc.LimitMinusAz);
                Assert.False(sc.LimitMinusAl || sc.HomeAz || sc.LimitPlusAz);
                Assert.Equal(31, sc.CTemp);

                f.BTConnect.PerformClick();
                Assert.False(sc.scsp.SPort.IsOpen);
                Assert.Equal("Connect", f.BTConnect.Text);
                StandIn.Close(f);
            }
        }

        [Fact]
        public void TypedCommandShowsTheReply()
        {
            using (new StandIn())
            {
                Form1 f = StandIn.Connect();
                f.TBCommand.Text = "YV";
                f.BTSend.PerformClick();
                Assert.True(StandIn.Until(() => f.LBReply.Text.StartsWith("1234")));
                f.TBCommand.Text = "ZZ";
                f.BTSend.PerformClick();
                Assert.True(StandIn.Until(() => f.LBReply.Text.StartsWith("ZZ is not a known command")));
                StandIn.Close(f);
            }
        }

        [Fact]
        public void ConnectReadsTheControllersConfiguration()
        {
            using (new StandIn())
            {
                Form1 f = StandIn.Connect();
                // Connect already asked for the configuration; this label appears only after the
                // Tick has copied the block into the controls.
                Assert.True(StandIn.Until(() => f.LBConfig.Text == "Configuration read from the controller"));
                Assert.Equal(10000, Config.ScopeEncoderTicksPerRevPri);
                Assert.Equal(3000000, Config.SlewVelocitySec);
                Assert.Equal(27777, Config.OffTime);
                Assert.Equal("10000", f.TBScopeEncoderTicksPerRevSec.Text);
                Assert.Equal("32 Bit", f.BT32BitSec.Text);
                StandIn.Close(f);
            }
        }

        [Fact]
        public void WrittenConfigurationIsVerifiedAndReadsBack()
        {
            using (new StandIn())
            {
                Form1 f = StandIn.Connect();
                Assert.True(StandIn.Until(() => f.LBConfig.Text == "Configuration read from the controller"));
                f.TBSlewVelocitySec.Text = "2500000";
                f.TBErrorGainPri.Text = "1800";
                f.TBOffTime.Text = "0.5";
                f.CBInvertMotorPri.Checked = true;
                f.CBInvertLimitsSec.Checked = true;
                f.CBAutoTrack.Checked = true;
                // This toggles the secondary encoder from the "32 Bit" it was read as to "26 Bit",
                // which shows below as ScopeEncoderAbsolute32Sec false.
                f.BT32BitSec.PerformClick();
                f.BTWrite.PerformClick();
                Assert.True(StandIn.Until(() => f.LBConfig.Text == "Configuration written and verified"));

                // Spoiling the controls first shows that the values that come back are the
                // controller's, not the window's.
                f.TBSlewVelocitySec.Text = "1";
                f.CBInvertMotorPri.Checked = false;
                f.BTRead.PerformClick();
                Assert.True(StandIn.Until(() => f.TBSlewVelocitySec.Text == "2500000"));
                Assert.Equal("1800", f.TBErrorGainPri.Text);
                Assert.Equal(105, Config.OffTime);
                Assert.True(Config.MotorReversePri && Config.LimitsReverseSec && Config.AutoTrack && Config.ScopeEncoderAbsolute32Pri);
                Assert.False(Config.MotorReverseSec || Config.LimitsReversePri || Config.ScopeEncoderReversePri || Config.ScopeEncoderAbsolute32Sec);
                // kept from the controller's block
                Assert.Equal(4500, f.sc.ScpCfg.Latitude);
                StandIn.Close(f);
            }
        }

        [Fact]
        public void ConfigurationWithABadChecksumChangesNothing()
        {
            ServoComm sc = Idle();
            Config.SlewVelocityPri = 123;
            // 128 bytes of 7 sum to 896 (0x380), so the sum bytes should be 0x80 and 0x03; 1 and 0
            // fail the check.
            byte[] b = new byte[130];
            for (int i = 0; i < 128; i++) b[i] = 7;
            b[128] = 1;
            sc.DoReceiveConfig = true;
            sc.DoTheBinData(b, 130);
            Assert.Equal(-30, sc.ReceiveConfigFault);
            // Neither Config nor ScpCfg took the block: 123 and ScpCfg's initial 3000000 both
            // stay.
            Assert.Equal(123, Config.SlewVelocityPri);
            Assert.Equal(3000000, sc.ScpCfg.SlewRateAz);
        }

        /// <summary>
        /// The stop flag is set first so that the new ServoComm's poll thread ends at once; 250
        /// fills the parameter Form1 gives CNST.DefLoopTime.
        /// </summary>
        static ServoComm Idle()
        {
            ServoComm.KillServoCommThread = true;
            return new ServoComm(250);
        }

        [Fact]
        public void StatusBytesWithABadChecksumChangeNothing()
        {
            ServoComm sc = Idle();
            byte[] b = new byte[41];
            // Bytes 1 to 39 sum to 780 (0x30C), whose low byte is 12, so a 1 in byte 39 fails the
            // check.
            for (int i = 0; i < 39; i++) b[i] = (byte)(i + 1);
            b[39] = 1;
            sc.XXSResponse = true;
            sc.DoTheBinData(b, 41);
            // The status request stays pending, and the positions, analog values and limit flags
            // keep their initial values.
            Assert.True(sc.XXSResponse);
            Assert.Equal(0, sc.DecMot);
            Assert.Equal(0, sc.XAIn);
            Assert.False(sc.LimitPlusAz);
        }

        [Fact]
        public void StatusLineThatDoesNotParseMarksThePositions()
        {
            ServoComm sc = Idle();
            // ParseStandardResponse is private, so reflection calls it; "Vx" is not a number.
            typeof(ServoComm).GetMethod("ParseStandardResponse", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(sc, new object[] { "X1 Y2 XZ3 YZ4 XC5 YC6 Vx T7 XA YA K0 D0" });
            // The one bad volts field marks all four positions -1, even though their own values
            // would parse.
            Assert.Equal(-1, sc.DecMot);
            Assert.Equal(-1, sc.RAMot);
            Assert.Equal(-1, sc.DecScp);
            Assert.Equal(-1, sc.RAScp);
        }
    }
}
