/*
 * Keeps the settings for a primary and a secondary axis as static fields and moves them between a
 * Key=value text file and the controls of the Form1 held in mom. ReadConfig creates the data
 * directory and a default file when needed, loads every field from the file, then pushes the
 * values into the form through VariablesToControls. WriteConfig goes the other way:
 * ControlsToVariables parses the form back into the fields, which are then written under the same
 * keys ReadConfig reads. mom must be assigned before either path runs, since both touch the form's
 * controls.
 */
using System;
using System.Windows.Forms;
using System.IO;
using MyUtils;

namespace StepDirConfig
{
    /// <summary>
    /// All members are static, so the process holds one shared configuration; each Pri and Sec pair
    /// holds the same setting for the two axes.
    /// </summary>
    class Config
    {
        /// <summary>
        /// These initial values last only until ReadConfig runs, because it reassigns every setting
        /// field from the file; they also differ from what WriteDefaults puts in a new file.
        /// </summary>
        internal static int MotorStepsPerRevPri = 10000001;
        internal static int MotorStepsPerRevSec = 10000002;
        internal static int ScopeEncoderTicksPerRevPri = 10000003;
        internal static int ScopeEncoderTicksPerRevSec = 10000004;
        internal static int SlewVelocityPri = 5000001;
        internal static int SlewVelocitySec = 5000002;
        internal static int PanVelocityPri = 100001;
        internal static int PanVelocitySec = 100001;
        internal static int GuideVelocityPri = 5001;
        internal static int GuideVelocitySec = 5002;
        internal static int AccelerationPri = 1000;
        internal static int AccelerationSec = 1000;
        internal static int ErrorGainPri = 1200;
        internal static int ErrorGainSec = 1201;
        /// <summary>
        /// Stored as an integer count; the form shows and accepts it divided by 210, as done in
        /// VariablesToControls and ControlsToVariables.
        /// </summary>
        internal static int OffTime = 210;
        internal static bool MotorReversePri = false;
        internal static bool MotorReverseSec = false;
        internal static bool LimitsReversePri = false;
        internal static bool LimitsReverseSec = false;
        internal static bool ScopeEncoderReversePri = false;
        internal static bool ScopeEncoderReverseSec = false;
        internal static bool ScopeEncoderAbsolutePri = false;
        internal static bool ScopeEncoderAbsoluteSec = false;
        /// <summary>
        /// True selects the "32 Bit" caption on the form's button and false the "26 Bit" one;
        /// ControlsToVariables reads the value back from that caption.
        /// </summary>
        internal static bool ScopeEncoderAbsolute32Pri = true;
        internal static bool ScopeEncoderAbsolute32Sec = true;
        internal static bool AutoTrack = false;
        /// <summary>
        /// The form whose controls are read and written; ReadConfig refuses to run while it is
        /// null, but VariablesToControls and ControlsToVariables use it without a check.
        /// </summary>
        internal static Form1 mom = null;

        /// <summary>
        /// Returns false only when mom is null; otherwise it returns true after loading, even if
        /// writing the default file failed, because WriteDefaults reports errors with a message box
        /// instead of throwing.
        /// </summary>
        internal static bool ReadConfig(String fileName)
        {
            if (mom == null)
            {
                MessageBox.Show("Mom is Null!");
                return false;
            }

            // The directory is created before any file access, so a fileName inside CNST.DataPath
            // can be created on the first run.
            if (!Directory.Exists(CNST.DataPath)) Directory.CreateDirectory(CNST.DataPath);

            // A missing file is replaced by the default set, so the reads below find every key on
            // the first run.
            if (!File.Exists(fileName)) WriteDefaults(fileName);

            MotorStepsPerRevPri = MyUtil.GetIntFromFile("MotorStepsPerRevPri", fileName);
            MotorStepsPerRevSec = MyUtil.GetIntFromFile("MotorStepsPerRevSec", fileName);
            ScopeEncoderTicksPerRevPri = MyUtil.GetIntFromFile("ScopeEncoderTicksPerRevPri", fileName);
            ScopeEncoderTicksPerRevSec = MyUtil.GetIntFromFile("ScopeEncoderTicksPerRevSec", fileName);
            SlewVelocityPri = MyUtil.GetIntFromFile("SlewVelocityPri", fileName);
            SlewVelocitySec = MyUtil.GetIntFromFile("SlewVelocitySec", fileName);
            PanVelocityPri = MyUtil.GetIntFromFile("PanVelocityPri", fileName);
            PanVelocitySec = MyUtil.GetIntFromFile("PanVelocitySec", fileName);
            GuideVelocityPri = MyUtil.GetIntFromFile("GuideVelocityPri", fileName);
            GuideVelocitySec = MyUtil.GetIntFromFile("GuideVelocitySec", fileName);
            AccelerationPri = MyUtil.GetIntFromFile("AccelerationPri", fileName);
            AccelerationSec = MyUtil.GetIntFromFile("AccelerationSec", fileName);
            ErrorGainPri = MyUtil.GetIntFromFile("ErrorGainPri", fileName);
            ErrorGainSec = MyUtil.GetIntFromFile("ErrorGainSec", fileName);
            OffTime = MyUtil.GetIntFromFile("OffTime", fileName);

            // Flags are stored as integers: any value above zero reads as true, and zero or a
            // negative value reads as false. This matches the 1 and 0 written by WriteConfig and
            // WriteDefaults.
            Int32 i = MyUtil.GetIntFromFile("MotorReversePri", fileName);
            MotorReversePri = (i > 0);

            i = MyUtil.GetIntFromFile("MotorReverseSec", fileName);
            MotorReverseSec = (i > 0);

            i = MyUtil.GetIntFromFile("LimitsReversePri", fileName);
            LimitsReversePri = (i > 0);

            i = MyUtil.GetIntFromFile("LimitsReverseSec", fileName);
            LimitsReverseSec = (i > 0);

            i = MyUtil.GetIntFromFile("ScopeEncoderReversePri", fileName);
            ScopeEncoderReversePri = (i > 0);

            i = MyUtil.GetIntFromFile("ScopeEncoderReverseSec", fileName);
            ScopeEncoderReverseSec = (i > 0);

            i = MyUtil.GetIntFromFile("ScopeEncoderAbsolutePri", fileName);
            ScopeEncoderAbsolutePri = (i > 0);

            i = MyUtil.GetIntFromFile("ScopeEncoderAbsoluteSec", fileName);
            ScopeEncoderAbsoluteSec = (i > 0);

            i = MyUtil.GetIntFromFile("ScopeEncoderAbsolute32Pri", fileName);
            ScopeEncoderAbsolute32Pri = (i > 0);

            i = MyUtil.GetIntFromFile("ScopeEncoderAbsolute32Sec", fileName);
            ScopeEncoderAbsolute32Sec = (i > 0);

            i = MyUtil.GetIntFromFile("AutoTrack", fileName);
            AutoTrack = (i > 0);

            // Runs last so the form shows the values just loaded rather than the earlier ones.
            VariablesToControls();

            return true;
        }

        /// <summary>
        /// Fills each text box and check box from the fields, then computes derived speed and
        /// acceleration figures for display; nothing here changes a field.
        /// </summary>
        internal static void VariablesToControls()
        {
            mom.TBMotorStepsPerAxisRevPri.Text = MotorStepsPerRevPri.ToString();
            mom.TBMotorStepsPerAxisRevSec.Text = MotorStepsPerRevSec.ToString();
            mom.TBScopeEncoderTicksPerRevPri.Text = ScopeEncoderTicksPerRevPri.ToString();
            mom.TBScopeEncoderTicksPerRevSec.Text = ScopeEncoderTicksPerRevSec.ToString();
            mom.TBSlewVelocityPri.Text = SlewVelocityPri.ToString();
            mom.TBSlewVelocitySec.Text = SlewVelocitySec.ToString();
            mom.TBPanVelocityPri.Text = PanVelocityPri.ToString();
            mom.TBPanVelocitySec.Text = PanVelocitySec.ToString();
            mom.TBGuideVelocityPri.Text = GuideVelocityPri.ToString();
            mom.TBGuideVelocitySec.Text = GuideVelocitySec.ToString();
            mom.TBAccelerationPri.Text = AccelerationPri.ToString();
            mom.TBAccelerationSec.Text = AccelerationSec.ToString();
            mom.TBErrorGainPri.Text = ErrorGainPri.ToString();
            mom.TBErrorGainSec.Text = ErrorGainSec.ToString();
            // OffTime is shown divided by 210 and rounded to two places; for example, the default
            // 90 displays as 0.43 and 210 displays as 1.
            mom.TBOffTime.Text = Math.Round(OffTime / 210d, 2).ToString();
            mom.CBInvertMotorPri.Checked = MotorReversePri;
            mom.CBInvertMotorSec.Checked = MotorReverseSec;
            mom.CBInvertLimitsPri.Checked = LimitsReversePri;
            mom.CBInvertLimitsSec.Checked = LimitsReverseSec;
            mom.CBScopeEncoderReversePri.Checked = ScopeEncoderReversePri;
            mom.CBScopeEncoderReverseSec.Checked = ScopeEncoderReverseSec;
            mom.CBScopeEncoderAbsolutePri.Checked = ScopeEncoderAbsolutePri;
            mom.CBScopeEncoderAbsoluteSec.Checked = ScopeEncoderAbsoluteSec;
            // The caption itself carries the 32 or 26 bit choice, which ControlsToVariables
            // recovers by searching for "32", so both captions must keep their digits.
            if (ScopeEncoderAbsolute32Pri) mom.BT32BitPri.Text = "32 Bit";
            else mom.BT32BitPri.Text = "26 Bit";

            if (ScopeEncoderAbsolute32Sec) mom.BT32BitSec.Text = "32 Bit";
            else mom.BT32BitSec.Text = "26 Bit";

            mom.CBAutoTrack.Checked = AutoTrack;

            // Each speed is converted with the steps per revolution of its own axis; the pan and
            // guide figures are that result multiplied by 60 and 3600, and each is rounded to two
            // places.
            mom.TBSlewVelocityDPSPri.Text = Math.Round(MyUtil.MotorSpeed2DegsPerSec(SlewVelocityPri, MotorStepsPerRevPri), 2).ToString();

            mom.TBPanVelocityMPSPri.Text = Math.Round(MyUtil.MotorSpeed2DegsPerSec(PanVelocityPri, MotorStepsPerRevPri) * 60, 2).ToString();

            mom.TBGuideVelocitySPSPri.Text = Math.Round(MyUtil.MotorSpeed2DegsPerSec(GuideVelocityPri, MotorStepsPerRevPri) * 3600, 2).ToString();

            mom.TBSlewVelocityDPSSec.Text = Math.Round(MyUtil.MotorSpeed2DegsPerSec(SlewVelocitySec, MotorStepsPerRevSec), 2).ToString();

            mom.TBPanVelocityMPSSec.Text = Math.Round(MyUtil.MotorSpeed2DegsPerSec(PanVelocitySec, MotorStepsPerRevSec) * 60, 2).ToString();

            mom.TBGuideVelocitySPSSec.Text = Math.Round(MyUtil.MotorSpeed2DegsPerSec(GuideVelocitySec, MotorStepsPerRevSec) * 3600, 2).ToString();

            // Acceleration is scaled by 1953 before the same conversion, and it is cast to double
            // first so the product cannot overflow Int32.
            double d = Math.Round(MyUtil.MotorSpeed2DegsPerSec((double)AccelerationPri * 1953, MotorStepsPerRevPri), 2);
            // A result of 0.1 or less leaves the box unchanged, so it keeps whatever text it held
            // before; for example, AccelerationPri 0 gives 0 and nothing is written.
            if (d > .1)
                mom.TBAccelerationDPSPSPri.Text = d.ToString();

            d = Math.Round(MyUtil.MotorSpeed2DegsPerSec((double)AccelerationSec * 1953, MotorStepsPerRevSec), 2);
            if (d > .1)
                mom.TBAccelerationDPSPSSec.Text = d.ToString();
        }

        /// <summary>
        /// Returns false and shows the exception message if parsing the form or writing the file
        /// throws, and true otherwise.
        /// </summary>
        internal static bool WriteConfig(String fileName)
        {
            try
            {
                // Parsing runs inside the try, so bad text in a control is caught before the file
                // is opened and the old file is kept, but fields assigned before the failing
                // control already hold the new values.
                ControlsToVariables();

                // StreamWriter given a path creates the file or overwrites it completely.
                using (StreamWriter osw = new StreamWriter(fileName))
                {
                    // Each line is Key=value, and the key names must match those looked up in
                    // ReadConfig exactly or the value will not be found on the next load.
                    osw.WriteLine("MotorStepsPerRevPri=" + MotorStepsPerRevPri.ToString());
                    osw.WriteLine("MotorStepsPerRevSec=" + MotorStepsPerRevSec.ToString());
                    osw.WriteLine("ScopeEncoderTicksPerRevPri=" + ScopeEncoderTicksPerRevPri.ToString());
                    osw.WriteLine("ScopeEncoderTicksPerRevSec=" + ScopeEncoderTicksPerRevSec.ToString());
                    osw.WriteLine("SlewVelocityPri=" + SlewVelocityPri.ToString());
                    osw.WriteLine("SlewVelocitySec=" + SlewVelocitySec.ToString());
                    osw.WriteLine("PanVelocityPri=" + PanVelocityPri.ToString());
                    osw.WriteLine("PanVelocitySec=" + PanVelocitySec.ToString());
                    osw.WriteLine("GuideVelocityPri=" + GuideVelocityPri.ToString());
                    osw.WriteLine("GuideVelocitySec=" + GuideVelocitySec.ToString());
                    osw.WriteLine("AccelerationPri=" + AccelerationPri.ToString());
                    osw.WriteLine("AccelerationSec=" + AccelerationSec.ToString());
                    osw.WriteLine("ErrorGainPri=" + ErrorGainPri.ToString());
                    osw.WriteLine("ErrorGainSec=" + ErrorGainSec.ToString());
                    osw.WriteLine("OffTime=" + OffTime.ToString());
                    // Booleans are written as 1 or 0, which ReadConfig turns back into true and
                    // false with its greater-than-zero test.
                    if (MotorReversePri)
                        osw.WriteLine("MotorReversePri=1");
                    else
                        osw.WriteLine("MotorReversePri=0");
                    if (MotorReverseSec)
                        osw.WriteLine("MotorReverseSec=1");
                    else
                        osw.WriteLine("MotorReverseSec=0");
                    if (LimitsReversePri)
                        osw.WriteLine("LimitsReversePri=1");
                    else
                        osw.WriteLine("LimitsReversePri=0");
                    if (LimitsReverseSec)
                        osw.WriteLine("LimitsReverseSec=1");
                    else
                        osw.WriteLine("LimitsReverseSec=0");
                    if (ScopeEncoderReversePri)
                        osw.WriteLine("ScopeEncoderReversePri=1");
                    else
                        osw.WriteLine("ScopeEncoderReversePri=0");
                    if (ScopeEncoderReverseSec)
                        osw.WriteLine("ScopeEncoderReverseSec=1");
                    else
                        osw.WriteLine("ScopeEncoderReverseSec=0");
                    if (ScopeEncoderAbsolutePri)
                        osw.WriteLine("ScopeEncoderAbsolutePri=1");
                    else
                        osw.WriteLine("ScopeEncoderAbsolutePri=0");
                    if (ScopeEncoderAbsoluteSec)
                        osw.WriteLine("ScopeEncoderAbsoluteSec=1");
                    else
                        osw.WriteLine("ScopeEncoderAbsoluteSec=0");
                    if (ScopeEncoderAbsolute32Pri)
                        osw.WriteLine("ScopeEncoderAbsolute32Pri=1");
                    else
                        osw.WriteLine("ScopeEncoderAbsolute32Pri=0");
                    if (ScopeEncoderAbsolute32Sec)
                        osw.WriteLine("ScopeEncoderAbsolute32Sec=1");
                    else
                        osw.WriteLine("ScopeEncoderAbsolute32Sec=0");
                    if (AutoTrack)
                        osw.WriteLine("AutoTrack=1");
                    else
                        osw.WriteLine("AutoTrack=0");

                    // Close flushes the writer. If a WriteLine throws first, the using block
                    // closes it, and the file can be left partly written.
                    osw.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Writing Configuration to disk! ex=" + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies the controls back into the fields in field order. Convert.ToInt32 throws on empty
        /// or non-numeric text and on values outside Int32, which leaves every later field
        /// unchanged.
        /// </summary>
        internal static void ControlsToVariables()
        {
            MotorStepsPerRevPri = Convert.ToInt32(mom.TBMotorStepsPerAxisRevPri.Text);
            MotorStepsPerRevSec = Convert.ToInt32(mom.TBMotorStepsPerAxisRevSec.Text);
            ScopeEncoderTicksPerRevPri = Convert.ToInt32(mom.TBScopeEncoderTicksPerRevPri.Text);
            ScopeEncoderTicksPerRevSec = Convert.ToInt32(mom.TBScopeEncoderTicksPerRevSec.Text);
            SlewVelocityPri = Convert.ToInt32(mom.TBSlewVelocityPri.Text);
            SlewVelocitySec = Convert.ToInt32(mom.TBSlewVelocitySec.Text);
            PanVelocityPri = Convert.ToInt32(mom.TBPanVelocityPri.Text);
            PanVelocitySec = Convert.ToInt32(mom.TBPanVelocitySec.Text);
            GuideVelocityPri = Convert.ToInt32(mom.TBGuideVelocityPri.Text);
            GuideVelocitySec = Convert.ToInt32(mom.TBGuideVelocitySec.Text);
            AccelerationPri = Convert.ToInt32(mom.TBAccelerationPri.Text);
            AccelerationSec = Convert.ToInt32(mom.TBAccelerationSec.Text);
            ErrorGainPri = Convert.ToInt32(mom.TBErrorGainPri.Text);
            ErrorGainSec = Convert.ToInt32(mom.TBErrorGainSec.Text);

            double d = Convert.ToDouble(mom.TBOffTime.Text);
            d = Math.Round(d * 210d);
            OffTime = (int)d;

            MotorReversePri = mom.CBInvertMotorPri.Checked;
            MotorReverseSec = mom.CBInvertMotorSec.Checked;
            LimitsReversePri = mom.CBInvertLimitsPri.Checked;
            LimitsReverseSec = mom.CBInvertLimitsSec.Checked;
            ScopeEncoderReversePri = mom.CBScopeEncoderReversePri.Checked;
            ScopeEncoderReverseSec = mom.CBScopeEncoderReverseSec.Checked;
            ScopeEncoderAbsolutePri = mom.CBScopeEncoderAbsolutePri.Checked;
            ScopeEncoderAbsoluteSec = mom.CBScopeEncoderAbsoluteSec.Checked;
            // The 32 or 26 bit choice is kept only in the button caption, so any caption
            // containing "32" reads as 32 bit and any other reads as 26 bit. The captions set in
            // VariablesToControls must keep that substring.
            ScopeEncoderAbsolute32Pri = (mom.BT32BitPri.Text.IndexOf("32") >= 0);

            // Matches the Pri test above; a caption without "32" anywhere is taken as 26 bit.
            ScopeEncoderAbsolute32Sec = (mom.BT32BitSec.Text.IndexOf("32") >= 0);
            AutoTrack = mom.CBAutoTrack.Checked;
        }

        /// <summary>
        /// Writes a full set of keys so a later ReadConfig finds each one. Any exception is shown
        /// in a message box and not rethrown, so the caller carries on.
        /// </summary>
        static void WriteDefaults(String fileName)
        {
            try
            {
                using (StreamWriter osw = new StreamWriter(fileName))
                {
                    osw.WriteLine("MotorStepsPerRevPri=10000000");
                    osw.WriteLine("MotorStepsPerRevSec=10000001");
                    osw.WriteLine("ScopeEncoderTicksPerRevPri=100000003");
                    osw.WriteLine("ScopeEncoderTicksPerRevSec=100000003");
                    osw.WriteLine("SlewVelocityPri=5000001");
                    osw.WriteLine("SlewVelocitySec=5000002");
                    osw.WriteLine("PanVelocityPri=100001");
                    osw.WriteLine("PanVelocitySec=100002");
                    osw.WriteLine("GuideVelocityPri=5001");
                    osw.WriteLine("GuideVelocitySec=5002");
                    osw.WriteLine("AccelerationPri=1001");
                    osw.WriteLine("AccelerationSec=1002");
                    osw.WriteLine("ErrorGainPri=5001");
                    osw.WriteLine("ErrorGainSec=5002");
                    // This is the stored count, which the form shows as 0.43 after division by
                    // 210.
                    osw.WriteLine("OffTime=90");
                    osw.WriteLine("MotorReversePri=0");
                    osw.WriteLine("MotorReverseSec=0");
                    osw.WriteLine("LimitsReversePri=0");
                    osw.WriteLine("LimitsReverseSec=0");
                    osw.WriteLine("ScopeEncoderReversePri=0");
                    osw.WriteLine("ScopeEncoderReverseSec=0");
                    osw.WriteLine("ScopeEncoderAbsolutePri=0");
                    osw.WriteLine("ScopeEncoderAbsoluteSec=0");
                    osw.WriteLine("ScopeEncoderAbsolute32Pri=1");
                    osw.WriteLine("ScopeEncoderAbsolute32Sec=1");
                    osw.WriteLine("AutoTrack=0");
                    osw.Close();
                }
            }
            catch (Exception ex)
            {
                // After this message, ReadConfig still goes on to read keys from fileName.
                MessageBox.Show("Exception Writing Default configuration to disk! ex=" + ex.Message);
            }
        }

    }
}
