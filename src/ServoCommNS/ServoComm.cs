/*
 * Runs a background polling loop that talks to a two-axis servo controller over a serial port and
 * exposes the latest readings as fields. ServoComm's thread sends commands and then waits on the
 * GotResponse flag. CommPort's receive callbacks set that flag after routing a text line to
 * DoTheString or a byte block to DoTheBinData. Byte replies are told apart by flags set before the
 * send: XXSResponse for the 40-byte status block and DoReceiveConfig for the 130-byte config
 * block. Other code asks for work by setting Started, SendString or ReceiveConfig, or by calling
 * SendConfig, and reads results such as RAMot, the limit flags or ReceiveConfigFault.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Timers;
using System.Text;

using JH.CommBase;
using ScopeConfigNS;

namespace ServoCommNS
{
    /// <summary>
    /// Holds the polling state and its results; each instance owns one CommPort and one polling
    /// thread.
    /// </summary>
    class ServoComm
    {
        /// <summary>
        /// Device configuration in decoded form. BufferToVars fills it from a received config
        /// block, VariablesToBuffer packs it for sending, and the form's StepDirConfig.Config is
        /// copied to and from it.
        /// </summary>
        internal ScopeConfig ScpCfg = new ScopeConfig();

        internal System.Threading.Thread UpgradeFlashThread;

        internal CommPort scsp;
        /// <summary>
        /// The COM port number stored by scInitPort, so scEnablePort can reopen the same port.
        /// </summary>
        int scSCPort;   
        /// <summary>
        /// Read by CommPort.OpenPort, so a change takes effect only on the next open.
        /// </summary>
        internal int BaudRate = 19200;
        internal int TimerVal = 250;
        /// <summary>
        /// Set by CommPort.OnRxException when the receive side throws; this class never clears it.
        /// </summary>
        internal bool ExceptionHappened = false;
        System.Timers.Timer aTimer = null;


        /// <summary>
        /// Gate for the polling thread: until it is true the thread sends no commands.
        /// </summary>
        internal bool Started = false;




        internal string ReceivedString;

       internal bool RampUpDownY = false;
       internal bool RampUpDownX = false;

        Thread LoopThread = null;


        internal double Proportional = 0;
        internal double Integral = 0;
        internal double Derivative = 0;
        internal double Position = 0;
        internal double Error = 0;
        internal double Output = 0;

        internal string RetString = "";


        internal bool GotString = false;

// Variables to expose to the rest of the program

        internal long RAMot = 0;
        /// <summary>
        /// Motor and scope positions come from two sources on each pass. ParseStandardResponse sets
        /// them from the status line, then DoTheBinData overwrites them from the XXS block if its
        /// checksum matches. A failed status-line parse sets all four to -1.
        /// </summary>
        internal long DecMot = 0;
        internal long RAScp = 0;
        internal long DecScp = 0;
        /// <summary>
        /// Filled from the XE and YE replies. XError changes only when the reply is longer than one
        /// character; YError changes on every reply.
        /// </summary>
        internal double YError = 0;
        internal double XError = 0;
        internal double XOutput = 0;
        internal double YOutput = 0;
        /// <summary>
        /// True when the second character of status-line token 8 (X) or token 9 (Y) is 'A'.
        /// </summary>
        internal bool AutoY = false;
        internal bool AutoX = false;
        internal double XPosError = 0;
        internal double YPosError = 0;
        internal double CPUVolts = 0;
        internal double Temp = 0;
        /// <summary>
        /// Taken from status-line tokens 4 and 5 once their two-character prefix is cut off.
        /// </summary>
        internal int YMotCur = 0;
        internal int XMotCur = 0;
        /// <summary>
        /// Set from status-line token 7 and again from byte 29 of the XXS block.
        /// </summary>
        internal int CTemp = 0;
        /// <summary>
        /// Raw bytes 18 and 19 of the XXS block.
        /// </summary>
        internal int XBits = 0;
        internal int YBits = 0;
        /// <summary>
        /// 12-bit analog readings built from XXS bytes 21 to 24.
        /// </summary>
        internal int XAIn = 0;
        internal int YAIn = 0;
        internal int AInAl = 0;
        internal int AInAz = 0;
        internal int DIO = 0;
        internal int KeyStat = 0;
        internal int XtraBits = 0;

        /// <summary>
        /// The limit, home and PEC-sync flags are the top four bits of XXS bytes 22 (Az) and 24
        /// (Al). The low nibbles of those bytes are the high bits of the analog inputs.
        /// </summary>
        internal bool LimitMinusAz = false;

        internal bool LimitMinusAl = false;

        internal bool LimitPlusAz = false;

        internal bool LimitPlusAl = false;

        internal bool HomeAl = false;

        internal bool HomeAz = false;

        internal bool PECSyncAl = false;

        internal bool PECSyncAz = false;

        /// <summary>
        /// Unsigned 32-bit little-endian value from XXS bytes 25 to 28.
        /// </summary>
        internal uint mS_Counter = 0;

        internal bool BinaryMode = false;

        internal bool OffsetRateMode = false;

        /// <summary>
        /// Set just before the XXS send so that DoTheBinData parses the next byte block as status.
        /// Only a matching checksum clears it.
        /// </summary>
        internal bool XXSResponse = false;

        byte sendConfResult = 0;



        internal const int DebugBufferLen = 4096;
        internal string StandardResponseString;

        internal byte[] DebugBuffer = new byte[DebugBufferLen + 2];

        /// <summary>
        /// Set together with GotConfig1 once a config block passes its checksum and is copied to
        /// the form. GotConfig1 is the thread's private trigger to re-read the firmware version,
        /// and the thread clears it.
        /// </summary>
        internal bool GotConfig = false;

        private bool GotConfig1 = false;
        /// <summary>
        /// Result codes: 30 for success, -30 for a failed or timed-out read (ReceiveConfigFault) or
        /// a failed or mismatched readback after a send (SendConfigFault), and 0 until a result
        /// arrives.
        /// </summary>
        internal int ReceiveConfigFault = 0;
        internal int SendConfigFault = 0;

        /// <summary>
        /// Counts the failed polls since the last success. Each success resets it to 0, so it
        /// measures a run of misses, not a total.
        /// </summary>
        internal int CommBad = 0;

        long StartTicks = 0;


        /// <summary>
        /// Handshake between the receive callbacks and the polling thread. The callbacks set it;
        /// the thread clears it before a send and polls it while waiting.
        /// </summary>
        bool GotResponse = false;

        int InTimer = 0;

        internal int TryErrors = 0;


        /// <summary>
        /// A one-shot command for the thread. It is sent with a CR appended on the next pass and
        /// then cleared, whether or not a reply comes.
        /// </summary>
        internal string SendString = "";

        internal string scRcvString;

        internal int scTimedEvent;

        internal bool FirstTimer = true;

        /// <summary>
        /// Shared send buffer for the binary commands; the config send uses 133 bytes of it.
        /// </summary>
        internal byte[] SendByteS = new byte[2048+18] ;

        int TCntr = 0;


        /// <summary>
        /// Set to 1 before the inner loop. If other code sets it to 0, the inner loop ends and the
        /// outer loop runs the startup queries again.
        /// </summary>
        internal int counter = 0;

        bool GetStandardResponse = false;


        /// <summary>
        /// Reply to SendString. It is stored only if the reply arrives within the fixed 50 ms wait.
        /// </summary>
        internal string SerResponse = "";


        internal bool GetBinaryData = false;

        /// <summary>
        /// Request flag: the thread sends SC on its next pass and clears the flag. It is also set
        /// after a config send so the device's copy gets read back.
        /// </summary>
        internal bool ReceiveConfig = false;

        /// <summary>
        /// Routes the next byte block into the config checksum and parse in DoTheBinData. It is
        /// cleared there only when a block of at least 130 bytes arrives; a shorter block records a
        /// fault but leaves it set.
        /// </summary>
        internal bool DoReceiveConfig = false;


        internal bool DoingXAxis = false;

        /// <summary>
        /// Length of the config payload. On the wire it is followed by a two-byte little-endian
        /// checksum, 130 bytes in all.
        /// </summary>
        const int FLASHCNFLEN = 128;

        // Configuration stuff

           internal string serialNum;
        /// <summary>
        /// Set as text from the XXA and XXB replies at startup. Replaced by the form's slew
        /// velocities when a config block is read.
        /// </summary>
        internal string slewSpeedAl;
        internal string slewSpeedAz;
        internal double FirmwareVersion;




        internal string ConfigurationFile = "DefaultConfig.bcf";
        internal string ConfigurationFileRead = "DefaultConfig.bcf";




        /// <summary>
        /// Set by SendConfig; the thread packs ScpCfg and sends it on its next pass.
        /// </summary>
        bool SendConfigFlag = false;
        /// <summary>
        /// Scratch buffer for VariablesToBuffer; only its first 128 bytes are sent.
        /// </summary>
        byte[] ConfigBuf = new byte[1024 + 10];




        long StartXTicks = 0;

        int mSecResponseTime = 100;

        /// <summary>
        /// Set after a config send so that the next config block is compared with the form instead
        /// of being copied into it. Cleared after any config block is handled.
        /// </summary>
        bool VerifyConfig = false;



        /// <summary>
        /// Wait counter shared by every timed wait in the thread.
        /// </summary>
        int SlpCnt = 0;

        int InTTimer = 0;
 


        //==============================================================

        internal bool AsciiCSMode = false;

        /// <summary>
        /// Creates the port wrapper and starts the polling thread at once. The port stays closed
        /// until scInitPort runs, and the thread sends nothing until Started is set. The thread is
        /// a foreground thread, so the process keeps running until KillServoCommThread ends it.
        /// </summary>
        internal ServoComm(int TimerV)
        {
            scsp = new CommPort(this);


            LoopThread = new Thread(ServoCommThread);
            LoopThread.Start();
        }



        // when we created the scope for the Port/Baudrate, it doesn't have
        // those yet to initialize. They have to be set up later when the
        // config info is read.
        internal void scInitPort(int Port)
        {
            scSCPort = Port;
            scEnablePort();
        }

        /// <summary>
        /// Opens the port number last given to scInitPort; returns false if the port could not be
        /// opened.
        /// </summary>
        internal bool scEnablePort()
        {
            return scsp.OpenPort(scSCPort);
        }

        internal void scDisablePort()
        {
            scsp.ClosePort();
        }




        /// <summary>
        /// Called from the receive callback for each byte block. It may parse the block as the XXS
        /// status block, as a config block, or both if both flags are set. In every case it sets
        /// GotResponse, so the waiting thread moves on even when a checksum fails.
        /// </summary>
        internal void DoTheBinData(byte[] b, uint cnt)
        {
            if(XXSResponse)
            {
                // The checksum is the low byte of the sum of bytes 0 to 38, stored in byte 39. On
                // a mismatch every field keeps its old value and XXSResponse stays set.
                int sum = 0;
                for (int i = 0; i < 39; i++)
                {
                    sum += b[i];
                }
                if(b[39] == (sum & 0xFF))
                {
                    XXSResponse = false;
                    // Positions are signed 32-bit little-endian. Bytes FF FF FF FF give 255 +
                    // 65280 + 16711680 + (-16777216) = -1, because b[4] << 24 is an int and turns
                    // negative when its top bit is set.
                    DecMot = b[1] + (b[2] << 8) + (b[3] << 16) + (b[4] << 24);
                    RAMot = b[5] + (b[6] << 8) + (b[7] << 16) + (b[8] << 24);
                    DecScp = b[9] + (b[10] << 8) + (b[11] << 16) + (b[12] << 24);
                    RAScp = b[13] + (b[14] << 8) + (b[15] << 16) + (b[16] << 24);
                    KeyStat = b[17];
                    XBits = b[18];
                    YBits = b[19];
                    // The analog inputs are the low byte plus the low nibble of the next byte. For
                    // b[21] = 0x34 and b[22] = 0xA2, YAIn = 0x234 = 564, and below LimitPlusAz
                    // (0x80) and HomeAz (0x20) come out true.
                    YAIn = b[21] + ((b[22] & 0xF) << 8);
                    XAIn = b[23] + ((b[24] & 0xF) << 8);


                    LimitPlusAz = (b[22] & 0x80) > 0;
                    LimitMinusAz = (b[22] & 0x40) > 0;
                    LimitPlusAl = (b[24] & 0x80) > 0;
                    LimitMinusAl = (b[24] & 0x40) > 0;
                    HomeAz = (b[22] & 0x20) > 0;
                    HomeAl = (b[24] & 0x20) > 0;
                    PECSyncAz = (b[22] & 0x10) > 0;
                    PECSyncAl = (b[24] & 0x10) > 0;



                    // The uint casts keep the top byte unsigned, so the counter spans 0 to
                    // 4294967295.
                    mS_Counter = b[25] + (uint)(b[26] << 8) + (uint)(b[27] << 16) + (uint)(b[28] << 24);
                    CTemp = b[29];
                }
            }

            if (DoReceiveConfig)
            {
                // A config block needs the 128 data bytes plus two checksum bytes; a shorter block
                // counts as a failure.
                if (cnt >= (FLASHCNFLEN + 2))
                {
                    DoReceiveConfig = false;

                    // got the config, do the CS (checksum)
                    int x = 0;

                    // Sums every byte except the last two and compares the total with the 16-bit
                    // little-endian value at bytes 128 and 129. For a 130-byte block whose first
                    // 128 bytes add up to 1000, b[128] must be 0xE8 and b[129] must be 0x03.
                    for (int i = 0; i < cnt - 2; i++)
                    {
                        x += b[i];
                    }
                    int ds = b[FLASHCNFLEN] + (b[FLASHCNFLEN + 1] * 256);
                    if (x == ds)
                    {
                        // great, looks good! now set up the variables for the program to use
                        ScpCfg.BufferToVars(b);

                        // After a send, each field the form shows is compared with the readback,
                        // and any difference sets SendConfigFault to -30. The form itself is left
                        // unchanged.
                        if (VerifyConfig)
                        {
                            int ne = 0;
                            if (StepDirConfig.Config.MotorStepsPerRevPri != ScpCfg.TicksPerRevMotorAz) ne++;
                            if (StepDirConfig.Config.MotorStepsPerRevSec != ScpCfg.TicksPerRevMotorAl) ne++;
                            if (StepDirConfig.Config.ScopeEncoderTicksPerRevPri != ScpCfg.TicksPerRevScopeAz) ne++;
                            if (StepDirConfig.Config.ScopeEncoderTicksPerRevSec != ScpCfg.TicksPerRevScopeAl) ne++;

                            if (StepDirConfig.Config.SlewVelocityPri != ScpCfg.SlewRateAz) ne++;
                            if (StepDirConfig.Config.SlewVelocitySec != ScpCfg.SlewRateAl) ne++;
                            if (StepDirConfig.Config.PanVelocityPri != ScpCfg.PanRateAz) ne++;
                            if (StepDirConfig.Config.PanVelocitySec != ScpCfg.PanRateAl) ne++;
                            if (StepDirConfig.Config.GuideVelocityPri != ScpCfg.GuideRateAz) ne++;
                            if (StepDirConfig.Config.GuideVelocitySec != ScpCfg.GuideRateAl) ne++;

                            if (StepDirConfig.Config.AccelerationPri != ScpCfg.AccelerationAz) ne++;
                            if (StepDirConfig.Config.AccelerationSec != ScpCfg.AccelerationAl) ne++;
                            if (StepDirConfig.Config.ErrorGainPri != ScpCfg.ProportionalAz) ne++;
                            if (StepDirConfig.Config.ErrorGainSec != ScpCfg.ProportionalAl) ne++;
                            if (StepDirConfig.Config.OffTime != ScpCfg.TicksPerWormRevAz) ne++;

                            // These masks match the ones ConfigToScpCfg writes, so the flags are
                            // checked bit by bit against what was sent.
                            if (StepDirConfig.Config.MotorReversePri != (ScpCfg._BitsAz & 1) > 0) ne++;
                            if (StepDirConfig.Config.MotorReverseSec != (ScpCfg._BitsAl & 1) > 0) ne++;

                            if (StepDirConfig.Config.LimitsReversePri != (ScpCfg.ArgoNavisBits & 0x100) > 0) ne++;
                            if (StepDirConfig.Config.LimitsReverseSec != (ScpCfg.ArgoNavisBits & 0x200) > 0) ne++;

                            if (StepDirConfig.Config.ScopeEncoderReversePri != (ScpCfg._BitsAz & 4) > 0) ne++;
                            if (StepDirConfig.Config.ScopeEncoderReverseSec != (ScpCfg._BitsAl & 4) > 0) ne++;

                            if (StepDirConfig.Config.ScopeEncoderAbsolutePri != (ScpCfg.ArgoNavisBits & 4) > 0) ne++;
                            if (StepDirConfig.Config.ScopeEncoderAbsoluteSec != (ScpCfg.ArgoNavisBits & 8) > 0) ne++;

                            if (StepDirConfig.Config.ScopeEncoderAbsolute32Pri != (ScpCfg.ArgoNavisBits & 0x80) > 0) ne++;
                            if (StepDirConfig.Config.ScopeEncoderAbsolute32Sec != (ScpCfg.ArgoNavisBits & 0x40) > 0) ne++;


                            if (StepDirConfig.Config.AutoTrack != (ScpCfg._BitsAz & 16) > 0) ne++;

                            if (ne > 0) SendConfigFault = -30;
                            else
                                SendConfigFault = 30;
                        }
                        else
                        {

                            // A plain read copies the device values into the form, the inverse of
                            // ConfigToScpCfg.
                            StepDirConfig.Config.MotorStepsPerRevPri = ScpCfg.TicksPerRevMotorAz;
                            StepDirConfig.Config.MotorStepsPerRevSec = ScpCfg.TicksPerRevMotorAl;


                            StepDirConfig.Config.ScopeEncoderTicksPerRevPri = ScpCfg.TicksPerRevScopeAz;
                            StepDirConfig.Config.ScopeEncoderTicksPerRevSec = ScpCfg.TicksPerRevScopeAl;


                            StepDirConfig.Config.SlewVelocityPri = ScpCfg.SlewRateAz;
                            StepDirConfig.Config.SlewVelocitySec = ScpCfg.SlewRateAl;
                            StepDirConfig.Config.PanVelocityPri = ScpCfg.PanRateAz;
                            StepDirConfig.Config.PanVelocitySec = ScpCfg.PanRateAl;
                            StepDirConfig.Config.GuideVelocityPri = ScpCfg.GuideRateAz;
                            StepDirConfig.Config.GuideVelocitySec = ScpCfg.GuideRateAl;


                            StepDirConfig.Config.AccelerationPri = ScpCfg.AccelerationAz;
                            StepDirConfig.Config.AccelerationSec = ScpCfg.AccelerationAl;
                            StepDirConfig.Config.ErrorGainPri = ScpCfg.ProportionalAz;
                            StepDirConfig.Config.ErrorGainSec = ScpCfg.ProportionalAl;


                            StepDirConfig.Config.OffTime = ScpCfg.TicksPerWormRevAz;


                            StepDirConfig.Config.MotorReversePri = (ScpCfg._BitsAz & 1) > 0;

                            StepDirConfig.Config.MotorReverseSec = (ScpCfg._BitsAl & 1) > 0;


                            StepDirConfig.Config.ScopeEncoderReversePri = (ScpCfg._BitsAz & 4) > 0;
                            StepDirConfig.Config.ScopeEncoderReverseSec = (ScpCfg._BitsAl & 4) > 0;



                            StepDirConfig.Config.ScopeEncoderAbsolutePri = (ScpCfg.ArgoNavisBits & 4) > 0;
                            StepDirConfig.Config.ScopeEncoderAbsoluteSec = (ScpCfg.ArgoNavisBits & 8) > 0;

                            StepDirConfig.Config.ScopeEncoderAbsolute32Pri = (ScpCfg.ArgoNavisBits & 0x80) > 0;

                            StepDirConfig.Config.ScopeEncoderAbsolute32Sec = (ScpCfg.ArgoNavisBits & 0x40) > 0;


                            StepDirConfig.Config.LimitsReversePri = (ScpCfg.ArgoNavisBits & 0x100) > 0;
                            StepDirConfig.Config.LimitsReverseSec = (ScpCfg.ArgoNavisBits & 0x200) > 0;


                            StepDirConfig.Config.AutoTrack = (ScpCfg._BitsAz & 16) > 0;


                            // check reverse on speeds. If negative, negate it.
                            if (ScpCfg.SlewRateAz >= 0) StepDirConfig.Config.SlewVelocityPri = ScpCfg.SlewRateAz; else StepDirConfig.Config.SlewVelocityPri = -ScpCfg.SlewRateAz;
                            if (ScpCfg.PanRateAz >= 0) StepDirConfig.Config.PanVelocityPri = ScpCfg.PanRateAz; else StepDirConfig.Config.PanVelocityPri = -ScpCfg.PanRateAz;
                            if (ScpCfg.GuideRateAz >= 0) StepDirConfig.Config.GuideVelocityPri = ScpCfg.GuideRateAz; else StepDirConfig.Config.GuideVelocityPri = -ScpCfg.GuideRateAz;
                            if (ScpCfg.SlewRateAl >= 0) StepDirConfig.Config.SlewVelocitySec = ScpCfg.SlewRateAl; else StepDirConfig.Config.SlewVelocitySec = -ScpCfg.SlewRateAl;
                            if (ScpCfg.PanRateAl >= 0) StepDirConfig.Config.PanVelocitySec = ScpCfg.PanRateAl; else StepDirConfig.Config.PanVelocitySec = -ScpCfg.PanRateAl;
                            if (ScpCfg.GuideRateAl >= 0) StepDirConfig.Config.GuideVelocitySec = ScpCfg.GuideRateAl; else StepDirConfig.Config.GuideVelocitySec = -ScpCfg.GuideRateAl;


                            // These strings are taken after the sign fix, so a device rate of -500
                            // shows as 500.
                            slewSpeedAl = StepDirConfig.Config.SlewVelocitySec.ToString();
                            slewSpeedAz = StepDirConfig.Config.SlewVelocityPri.ToString();


                            // GotConfig1 makes the thread re-read the firmware version on its next
                            // pass.
                            ReceiveConfigFault = 30;
                            GotConfig = GotConfig1 = true;
                        }
                    }
                    else
                    {
                        // A checksum failure counts against the send if this block was a readback,
                        // and against the read otherwise.
                        if (VerifyConfig)
                        {
                            SendConfigFault = -30;
                        }
                        else
                        {
                            ReceiveConfigFault = -30;
                        }
                    }
                }
                else
                {
                    if (VerifyConfig)
                    {
                        SendConfigFault = -30;
                    }
                    else
                    {
                        ReceiveConfigFault = -30;
                    }
                }
                // Cleared whatever the outcome, so only the first config block after a send is
                // checked against the form.
                VerifyConfig = false;
            }

            GotResponse = true;
        }




        /// <summary>
        /// Called from the receive callback for each text line. StandardResponseString is what
        /// SendAndWait and the thread read, and setting GotResponse ends their wait.
        /// </summary>
        internal void DoTheString(string s)
        {
            GotString = true;

            ReceivedString = s;
            StandardResponseString = s;

            GotResponse = true;
        }

        /// <summary>
        /// Only sets a flag. The polling thread later packs ScpCfg as it stands at that moment, so
        /// form changes reach the device only if ConfigToScpCfg has copied them into ScpCfg by
        /// then.
        /// </summary>
        internal void SendConfig()
        {
            SendConfigFlag = true;
        }

        /// <summary>
        /// The inverse of the copy into the form config in DoTheBinData: puts the form config into
        /// ScpCfg for SendConfig. The fields the form does not show keep what the last read brought.
        /// </summary>
        internal void ConfigToScpCfg()
        {
            ScpCfg.TicksPerRevMotorAz = StepDirConfig.Config.MotorStepsPerRevPri;
            ScpCfg.TicksPerRevMotorAl = StepDirConfig.Config.MotorStepsPerRevSec;
            ScpCfg.TicksPerRevScopeAz = StepDirConfig.Config.ScopeEncoderTicksPerRevPri;
            ScpCfg.TicksPerRevScopeAl = StepDirConfig.Config.ScopeEncoderTicksPerRevSec;

            ScpCfg.SlewRateAz = StepDirConfig.Config.SlewVelocityPri;
            ScpCfg.SlewRateAl = StepDirConfig.Config.SlewVelocitySec;
            ScpCfg.PanRateAz = StepDirConfig.Config.PanVelocityPri;
            ScpCfg.PanRateAl = StepDirConfig.Config.PanVelocitySec;
            ScpCfg.GuideRateAz = StepDirConfig.Config.GuideVelocityPri;
            ScpCfg.GuideRateAl = StepDirConfig.Config.GuideVelocitySec;

            ScpCfg.AccelerationAz = StepDirConfig.Config.AccelerationPri;
            ScpCfg.AccelerationAl = StepDirConfig.Config.AccelerationSec;
            ScpCfg.ProportionalAz = (short)StepDirConfig.Config.ErrorGainPri;
            ScpCfg.ProportionalAl = (short)StepDirConfig.Config.ErrorGainSec;

            ScpCfg.TicksPerWormRevAz = StepDirConfig.Config.OffTime;

            // SetBit changes only the named bit, so any bits of _BitsAz, _BitsAl and ArgoNavisBits
            // that the form does not show keep their values from the last read.
            ScpCfg._BitsAz = SetBit(ScpCfg._BitsAz, 1, StepDirConfig.Config.MotorReversePri);
            ScpCfg._BitsAl = SetBit(ScpCfg._BitsAl, 1, StepDirConfig.Config.MotorReverseSec);
            ScpCfg._BitsAz = SetBit(ScpCfg._BitsAz, 4, StepDirConfig.Config.ScopeEncoderReversePri);
            ScpCfg._BitsAl = SetBit(ScpCfg._BitsAl, 4, StepDirConfig.Config.ScopeEncoderReverseSec);
            ScpCfg._BitsAz = SetBit(ScpCfg._BitsAz, 16, StepDirConfig.Config.AutoTrack);

            ScpCfg.ArgoNavisBits = SetBit(ScpCfg.ArgoNavisBits, 4, StepDirConfig.Config.ScopeEncoderAbsolutePri);
            ScpCfg.ArgoNavisBits = SetBit(ScpCfg.ArgoNavisBits, 8, StepDirConfig.Config.ScopeEncoderAbsoluteSec);
            ScpCfg.ArgoNavisBits = SetBit(ScpCfg.ArgoNavisBits, 0x80, StepDirConfig.Config.ScopeEncoderAbsolute32Pri);
            ScpCfg.ArgoNavisBits = SetBit(ScpCfg.ArgoNavisBits, 0x40, StepDirConfig.Config.ScopeEncoderAbsolute32Sec);
            ScpCfg.ArgoNavisBits = SetBit(ScpCfg.ArgoNavisBits, 0x100, StepDirConfig.Config.LimitsReversePri);
            ScpCfg.ArgoNavisBits = SetBit(ScpCfg.ArgoNavisBits, 0x200, StepDirConfig.Config.LimitsReverseSec);
        }

        /// <summary>
        /// Sets or clears the bits in mask and keeps the rest. Bits 0x0005 with mask 4 turned off
        /// give 0x0001; with mask 16 turned on they give 0x0015.
        /// </summary>
        static short SetBit(short bits, int mask, bool on)
        {
            if (on) return (short)(bits | mask);
            return (short)(bits & ~mask);
        }

 
       /// <summary>
       /// Parses the space-separated status line that answers a bare CR. It needs at least 12
       /// tokens and a first token starting with 'X'; otherwise nothing changes. After their
       /// prefixes are cut off, token 0 is the Dec motor, 1 the RA motor, 2 and 3 the Y and X scope
       /// positions, 6 the voltage in tenths and 10 the key status.
       /// </summary>
       void ParseStandardResponse(string stdResp)
        {
            try
            {
                string[] toks = stdResp.Split(' ');
                if (toks.Length >= 12)
                {
                    if (toks[0][0] == 'X')
                    {
                        CommBad = 0;

                        string toD = toks[0].Substring(1);
                        string tAR = toks[1].Substring(1);
                        string tYE = toks[2].Substring(2);
                        string tXE = toks[3].Substring(2);
                        // Token 6 is in tenths, so digits 123 become 12.3.
                        string tCv = (Convert.ToDouble(toks[6].Substring(1)) / 10.0).ToString();
                        if (toks[8][1] == 'A') AutoX = true; else AutoX = false;
                        if (toks[9][1] == 'A') AutoY = true; else AutoY = false;
                        string tKs = toks[10].Substring(1);
                        string tXC = toks[4].Substring(2);
                        string tYC = toks[5].Substring(2);
                        string tCt = toks[7].Substring(1);

                        tAR = tAR.Trim();
                        toD = toD.Trim();
                        tCv = tCv.Trim();
                        tCt = tCt.Trim();
                        tKs = tKs.Trim();
                        tXC = tXC.Trim();
                        tYC = tYC.Trim();
                        tXE = tXE.Trim();
                        tYE = tYE.Trim();
                        // The assignments run in order, so a bad token later on leaves the earlier
                        // fields updated before the catch sets the four positions to -1.
                        RAMot = Convert.ToInt32(tAR);
                        DecMot = Convert.ToInt32(toD);
                        RAScp = Convert.ToInt32(tXE);
                        DecScp = Convert.ToInt32(tYE);
                        CPUVolts = Convert.ToDouble(tCv);
                        KeyStat = Convert.ToInt32(tKs);
                        XMotCur = Convert.ToInt32(tXC);
                        YMotCur = Convert.ToInt32(tYC);
                        CTemp = Convert.ToInt32(tCt);

                    }
                }
            }
            catch
            {
                // Any failure ends up here, including a conversion error or an empty first token
                // caused by two spaces in a row.
                RAMot = DecMot = RAScp = DecScp = -1;
            }
        }









        /// <summary>
        /// Sends a text command and polls GotResponse every 15 ms, allowing up to lps*2+1 sleeps.
        /// So lps = 4 waits about 135 ms, 5 about 165 ms and 17 about 525 ms. With the port closed
        /// it sends nothing and returns false.
        /// </summary>
        bool SendAndWait(string SendS, int lps)
        {
            GotResponse = false;

            bool retVal = false;

            if (scsp.SPort.IsOpen)
            {
                // Discarding both buffers first keeps stale bytes from an earlier timeout from
                // being taken as this reply.
                scsp.SPort.DiscardInBuffer();
                scsp.SPort.DiscardOutBuffer();
                scsp.SendString(SendS);

                SlpCnt = 0;

                while(GotResponse == false)
                {
                    Thread.Sleep(15);
                    if (++SlpCnt > lps*2)
                    {
                        break;
                    }
                }
                retVal = GotResponse;
                // Strips one leading CR or LF left over from the previous reply's line ending; a
                // one-character reply is left as it is.
                if (StandardResponseString.Length > 1 && (StandardResponseString[0] == '\r' || StandardResponseString[0] == '\n'))
                    StandardResponseString = StandardResponseString.Substring(1);


                GotResponse = false;
            }
                return retVal;
        }





        /// <summary>
        /// Static, so setting it stops the polling thread of every ServoComm; each thread exits at
        /// its next check.
        /// </summary>
        internal static bool KillServoCommThread = false;


        /// <summary>
        /// The outer loop waits for Started, then runs the startup queries once: firmware version,
        /// serial number and the two slew speeds. The inner loop then repeats a fixed pass: XE, YE,
        /// the status line and the XXS block, then any pending SendString, config read and config
        /// send, in that order, with a 13 ms pause. The inner loop ends on KillServoCommThread or
        /// when counter is 0.
        /// </summary>
        void ServoCommThread()
        {
            do
            {
                if (Started)
                {
                    StandardResponseString = "";

                    if (SendAndWait("XV\r", 4))
                    {

                        // The version is the reply's number divided by 10, so a reply number of 37
                        // gives 3.7.
                        FirmwareVersion = MyUtils.MyUtil.GetDoubleFromString(StandardResponseString) / 10.0;
                        ConsoleWrite("0T ");
                    }
                    else
                    {
                        ConsoleWrite("0F ");
                    }

                    StandardResponseString = "";

                    if (SendAndWait("YV\r", 4))
                    {
                        serialNum = MyUtils.MyUtil.GetDoubleFromString(StandardResponseString).ToString();
                    }
                    else
                    {
                        ConsoleWrite("1F ");
                    }


                    StandardResponseString = "";

                    if (SendAndWait("XXA\r", 5))
                    {
                        slewSpeedAl = MyUtils.MyUtil.GetDoubleFromString(StandardResponseString).ToString();
                        ConsoleWrite("2T ");
                    }
                    else
                    {
                        ConsoleWrite("2F ");
                    }
                    StandardResponseString = "";

                    if (SendAndWait("XXB\r", 5))
                    {
                        slewSpeedAz = MyUtils.MyUtil.GetDoubleFromString(StandardResponseString).ToString();
                        ConsoleWrite("3T ");
                    }
                    else
                    {
                        ConsoleWrite("3F ");
                    }

                    StandardResponseString = "";



                    counter = 1;

                    while (true)
                    {

                        if (KillServoCommThread)
                        {
                            break;
                        }

                        // Set after a successful config read, so the version is fetched again once
                        // the device has its new settings.
                        if (GotConfig1)
                        {
                            GotConfig1 = false;

                            StandardResponseString = "";

                            if (SendAndWait("XV\r", 4))
                            {

                                FirmwareVersion = MyUtils.MyUtil.GetDoubleFromString(StandardResponseString) / 10.0;
                                ConsoleWrite("0T ");
                            }
                            else
                            {
                                ConsoleWrite("0F ");
                            }

                        }

                        ConsoleWriteLine();
                        // Each poll below adds one to CommBad on a miss and resets it to 0 on a
                        // hit.
                        if (SendAndWait("XE\r", 5))
                        {
                            CommBad = 0;
                            if (StandardResponseString.Length > 1) XError = MyUtils.MyUtil.GetIntFromString(StandardResponseString);
                            ConsoleWrite("4T ");

                        }
                        else
                        {
                            ++CommBad;
                            ConsoleWrite("4F ");

                        }
                        StandardResponseString = "";



                        if (SendAndWait("YE\r", 5))
                        {
                            CommBad = 0;



                            YError = MyUtils.MyUtil.GetIntFromString(StandardResponseString);

                            ConsoleWrite("5T ");
                        }
                        else
                        {
                            ++CommBad;
                            ConsoleWrite("5F ");

                        }
                        StandardResponseString = "";

                        // A bare CR asks for the status line, which gets the longest text wait,
                        // about 525 ms.
                        if (SendAndWait("\r", 17))
                        {

                            CommBad = 0;

                            ConsoleWrite("8T ");

                            ParseStandardResponse(StandardResponseString);

                        }
                        else
                        {
                            ++CommBad;
                            ConsoleWrite("8F ");

                        }

                        StandardResponseString = "";
                        GotResponse = false;
                        SendByteS[0] = (byte)'X';
                        SendByteS[1] = (byte)'X';
                        SendByteS[2] = (byte)'S';
                        SendByteS[3] = 0x0D;

                        // Set before the send so that even a quick reply is parsed as status; 41
                        // is passed as the byte count to expect. The wait allows 33 sleeps of 15
                        // ms, about 495 ms.
                        XXSResponse = true;
                        scsp.SendBytes(SendByteS, 4, 41);

                        SlpCnt = 0;

                        while (GotResponse == false)
                        {
                            Thread.Sleep(15);
                            if (++SlpCnt > 32)
                            {
                                break;
                            }
                        }
                        if (GotResponse)
                        {
                            CommBad = 0;

                            ConsoleWrite("9T ");
                        }
                        else
                        {
                            ++CommBad;
                            ConsoleWrite("9F ");
                        }
                        GotResponse = false;


                        // SendString gets one fixed 50 ms sleep instead of a polled wait, so a
                        // slower reply is missed and SerResponse keeps its old text.
                        if (SendString.Length > 0)
                        {
                            scsp.SendString(SendString + "\r");
                            Thread.Sleep(50);
                            if (GotResponse)
                            {
                                ConsoleWrite("10T ");
                                SerResponse = StandardResponseString;
                            }
                            else
                            {
                                ConsoleWrite("10F ");
                            }
                        }

                        GotResponse = false;
                            StandardResponseString = "";
                        SendString = "";   // clear it!

                            if (ReceiveConfig)
                            {
                                ReceiveConfig = false;

                                SendByteS[0] = (byte)'S';
                                SendByteS[1] = (byte)'C';
                                SendByteS[2] = 0x0D;

                                // SC returns the config block of 130 bytes. DoReceiveConfig routes
                                // that reply into the checksum and parse in DoTheBinData. The wait
                                // is about 600 ms. It is set before the send, so a quick reply is
                                // not taken as plain data.
                                DoReceiveConfig = true;
                                scsp.SendBytes(SendByteS, 3, FLASHCNFLEN + 2);

                                SlpCnt = 0;

                                while (GotResponse == false)
                                {
                                    Thread.Sleep(15);
                                    if (++SlpCnt > 40)
                                    {
                                        break;
                                    }
                                }
                                if (GotResponse)
                                {
                                    ConsoleWrite("11T " + scsp.RxBufferP.ToString() + " ");

                                }
                                else
                                {
                                    ReceiveConfigFault = -30;
                                    ConsoleWrite("11F ");
                                }

                                GotResponse = false;
                            }



                            // Runs after the read block in the same pass, so the readback it
                            // requests happens on the next pass, after that pass's polls.
                            if (SendConfigFlag)
                            {
                                // do the send now
                                ScpCfg.VariablesToBuffer(ConfigBuf);
                                SendConfigFlag = false;

                                SendByteS[0] = (byte)'F';
                                SendByteS[1] = (byte)'C';
                                SendByteS[2] = 0x0D;
                                // The frame is F, C, CR, 128 data bytes and the 16-bit sum of
                                // those bytes, low byte first: 133 bytes in all. This is the same
                                // checksum form that DoTheBinData checks on the way back.
                                int cs = 0;
                                for (int i = 0; i < FLASHCNFLEN; i++)
                                {
                                    int a = ConfigBuf[i];
                                    SendByteS[i + 3] = (byte)a;
                                    cs += a;
                                }
                                byte sl = (byte)(cs & 0xFF);
                                byte sh = (byte)((cs >> 8) & 0xFF);

                                SendByteS[FLASHCNFLEN + 3] = sl;
                                SendByteS[FLASHCNFLEN + 4] = sh;

                                // Zero reply bytes are expected here. The wait allows 26 sleeps of
                                // 20 ms, about 520 ms.
                                scsp.SendBytes(SendByteS, FLASHCNFLEN + 5, 0);

                                SlpCnt = 0;
                                while (GotResponse == false)
                                {
                                    Thread.Sleep(20);
                                    if (++SlpCnt > 25)
                                    {
                                        break;
                                    }
                                }
                                if (GotResponse)
                                {
                                    ConsoleWrite("12T ");
                                }
                                else
                                {
                                    ConsoleWrite("12F ");
                                }
                                GotResponse = false;

                                // Counts config sends.
                                scTimedEvent += 1;

                                // the scope will now reset, and we need to reload that
                                // data.
                                ReceiveConfig = VerifyConfig = true;

                                mSecResponseTime = 330;
                            }


                            Thread.Sleep(13);


                        // counter is set to 1 before this loop and nothing inside the loop changes
                        // it, so only other code can end the loop this way.
                        if (counter == 0)
                                break;
                    }

                    counter++;
                }

            } while (KillServoCommThread == false);
        }

        /// <summary>
        /// Writes trace output only when the form reports a console. Codes such as 4T and 4F mark
        /// each step as answered or missed.
        /// </summary>
        void ConsoleWrite(string s)
        {
            if(StepDirConfig.Form1.ConsolePresent)
            {
                Console.Write(s);
            }
        }
        void ConsoleWriteLine(string s)
        {
            if (StepDirConfig.Form1.ConsolePresent)
            {
                Console.WriteLine(s);
            }
        }
        void ConsoleWriteLine()
        {
            if (StepDirConfig.Form1.ConsolePresent)
            {
                Console.WriteLine();
            }
        }
    }






    //========================================================
    //========================================================


    class CommPort : CommLine
    {
        /// <summary>
        /// Back reference used to hand every received line and byte block to the owning ServoComm.
        /// </summary>
        ServoComm sc;
        string RString;
        bool RStringReady;

        bool RBytesReady;

        CommLineSettings cls;
        uint RBytesLen = 0;

        /// <summary>
        /// Received blocks are copied here before parsing; a block longer than 0x2000 (8192) bytes
        /// does not fit.
        /// </summary>
        byte[] RBytes = new byte[0x2000];

        internal bool PortOpen = false;

        int MyPort = 0;

        /// <summary>
        /// When true, sent and received data are logged with timestamps through sw.
        /// </summary>
        internal bool LogSerialData = false;
        string SerialDataFileName = @"C:\ProgramData\CymeRa\ServoConfig\SerialLog.txt";



        System.IO.StreamWriter sw = null;

        bool CompiledForLinux = false;

        /// <summary>
        /// Deletes any log file left from an earlier run each time a port wrapper is created.
        /// </summary>
        internal CommPort(ServoComm s)
        {
            sc = s;

            if (System.IO.File.Exists(SerialDataFileName))
            {
                System.IO.File.Delete(SerialDataFileName);
            }

            if(LogSerialData)
                sw = System.IO.File.AppendText(SerialDataFileName);
        }

        /// <summary>
        /// Only raises a flag on ServoComm; the exception itself is not kept.
        /// </summary>
        protected override void OnRxException(Exception e)
        {
               sc.ExceptionHappened = true;
        }


        /// <summary>
        /// Builds the port name as COMn:, so port 3 gives COM3:. It applies standard settings at
        /// ServoComm's baud rate, with line feed as the text line terminator, and then opens the
        /// port. On an exception it shows a message box and PortOpen keeps its earlier value.
        /// </summary>
        internal bool OpenPort(int port)
        {
            MyPort = port;
            string aport = "COM" + port.ToString() + ":";

            cls = new CommLineSettings();
            cls.SetStandard(aport, sc.BaudRate);
            cls.rxTerminator = ASCII.LF;
            Setup(cls);
            try
            {
                PortOpen = Open();
            }
            catch (Exception)
            {
                MessageBox.Show("Couldn'tOpenPort!");
            }
            return PortOpen;
        }

        /// <summary>
        /// PortOpen is cleared even when Close throws, so later sends are skipped either way.
        /// </summary>
        internal void ClosePort()
        {
            try {
                Close();
            } catch
            {
               MyUtils.MyUtil.AddDebugLine("Exception while closing port! ");
            }
            PortOpen = false;
        }

        // these receive functions are called in the "interrupt"
        // i.e. when a character is received the function is called with the
        // received data.
        protected override void OnRxLine(string s)
        {
            RString = s;

            // GetRecieveString returns the line just stored and clears RStringReady.
            sc.scRcvString = GetRecieveString();



            if (LogSerialData)
            {
                sw.Write(MyUtils.MyUtil.MakeTimeString(DateTime.Now) + " ReceivedLine: " + s);
            }


            sc.DoTheString(s);
            RStringReady = false;
        }

        /// <summary>
        /// Copies the block into RBytes and passes that buffer, not b, to DoTheBinData. Bytes
        /// beyond cnt may therefore be left over from an earlier, longer block.
        /// </summary>
        protected override void OnRxCnt(byte[] b, uint cnt)
        {
            for (int i = 0; i < cnt; i++) 
                RBytes[i] = b[i];
            RBytesReady = true;
            RBytesLen = cnt;

            if (LogSerialData)
            {
                sw.Write(MyUtils.MyUtil.MakeTimeString(DateTime.Now) + " ReceivingCnt: ");
                for (int i = 0; i < cnt; i++)
                {
                    sw.Write(b[i].ToString() + " ");
                }
                sw.WriteLine();
            }


            sc.DoTheBinData(RBytes, cnt);
        }

        internal bool RecBytesReady() { return RBytesReady; }

        internal bool RecieveReady()
        {
            return RStringReady;
        }

        internal string GetRecieveString()
        {
            RStringReady = false;
            return RString;
        }

        /// <summary>
        /// Returns the live buffer, not a copy, so a later block overwrites what the caller holds.
        /// </summary>
        internal byte[] GetRecieveBytes()
        {
            RBytesReady = false;
            return RBytes;
        }





        /// <summary>
        /// In plain mode the string goes out as text. In checksum mode each CR is followed by a
        /// check byte: the ones' complement of the byte sum since the previous CR, the CR included.
        /// RcvBytesExpected, the field SetupRecieveBytes sets, is zeroed before every text send.
        /// </summary>
        internal void SendString(string s)
        {
            RcvBytesExpected = 0;
            if (sc.AsciiCSMode)
            {
                // replace with "\r "
                s = s.Replace("\r", "\r ");
                // make bytes
                byte[] b1 = Encoding.ASCII.GetBytes(s);
                // checksum them
                byte b2 = 0;
                // For XE followed by CR, the bytes become 58 45 0D 20. The sum 0x58 + 0x45 + 0x0D
                // = 0xAA, so the space is replaced by 0x55 and 58 45 0D 55 is sent. The sum is a
                // byte, so it wraps modulo 256.
                for (int i = 0; i < s.Length-1; i++)
                {
                    b2 += b1[i];
                    if (b1[i] == 0x0D)
                    {
                        b1[i + 1] = (byte)~b2;
                        b2 = 0;
                        ++i;   // skip the space
                    }
                }
                if (PortOpen) SendBytes(b1, (uint)s.Length,0);
            }
            else
            {


                if (PortOpen) Send(s);
                if (LogSerialData)
                {
                    try
                    {
                        sw.Write(MyUtils.MyUtil.MakeTimeString(DateTime.Now) + " SendingStg: " + s);
                    }
                    catch { }
                }
            }
        }


        internal void SetupRecieveBytes(uint howmany)
        {
            RcvBytesExpected = howmany;
        }

        /// <summary>
        /// BExpected is handed to the base Send along with the data. When logging is on, the sent
        /// bytes are written as comma-separated decimals.
        /// </summary>
        internal void SendBytes(byte[] b, uint cnt, uint BExpected)
        {
            if (PortOpen) Send(b, cnt,BExpected);
            if (LogSerialData)
            {
                string str = (MyUtils.MyUtil.MakeTimeString(DateTime.Now) + " SendBytes: ");
                for (int i = 0; i < cnt; i++)
                    str += b[i].ToString() + ",";
                sw.WriteLine(str);
            }
        }
    }
}
