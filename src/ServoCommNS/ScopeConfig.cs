/*
 * Holds one set of servo and mount settings for two axes plus shared values, and moves that set
 * between three forms: the fields themselves, the first 126 bytes of a byte buffer, and a text
 * file of key=value lines. VariablesToBuffer and BufferToVars are mirror images that must keep the
 * same field order and byte widths. They use the protected helpers to write little-endian ints and
 * shorts, with a big-endian block for the four encoder and motor tick counts and for Latitude.
 * WriteToFile and ReadFromFile pair up through identical key strings rather than by position.
 * MakeDefaults, VariablesToBuffer and BufferToVars all set Changed to true, and nothing in this
 * class sets it back.
 */
namespace ScopeConfigNS
{

    using System;
    using System.IO;
    using MyUtils;

    /// <summary>
    /// Every field is internal and mutable, so other code reads and writes the settings directly.
    /// Any change to the byte layout or to a file key must be made in both methods of the matching
    /// pair.
    /// </summary>
    internal class ScopeConfig
    {
        #region

        /// <summary>
        /// These eight fields start at 0 and only get other values from MakeDefaults, BufferToVars
        /// or ReadFromFile. In the buffer, the three Sidereal fields sit at offsets 50 to 61,
        /// Latitude at 62 and 63, and the last four fields close the layout at offsets 110 to 125.
        /// </summary>
        internal int SiderealRate = 0;
        internal int SiderealUpDown = 0;
        internal int SiderealGoal = 0;
        internal short Latitude = 0;
        internal int SpiralDistance = 0;
        internal int SpiralSpeed = 0;
        internal int BacklashSpeed = 0;
        internal int TicksPerWormRevAz = 0;

        #endregion

        #region Class Implementation

        /// <summary>
        /// Raised by MakeDefaults, VariablesToBuffer and BufferToVars even when no value actually
        /// differs. ReadFromFile and WriteToFile leave it alone, so loading a file does not raise
        /// it.
        /// </summary>
        internal bool Changed = false;
        internal string FileName = "Default.car";


        // AL axis = X ; AZ axis = Y
        internal int AccelerationAl = 4000;
        internal int BacklashAl = 0;
        /// <summary>
        /// In the buffer the Al block takes 24 bytes at offsets 0 to 23: two 4-byte ints followed
        /// by eight 2-byte shorts in declaration order.
        /// </summary>
        internal short ErrorLimitAl = 12800;
        internal short ProportionalAl = 1500;
        internal short IntegralAl = 1000;
        internal short DerivativeAl = 2000;
        internal short OutputLimitAl = 255;
        internal short CurrentLimitAl = 125;
        internal short IntegralLimitAl = 20000;
        internal short _BitsAl = 96;

        /// <summary>
        /// The Az block mirrors the Al block field for field and fills offsets 24 to 47, with
        /// ModuleAddress right after at 48 and 49.
        /// </summary>
        internal int AccelerationAz = 4000;
        internal int BacklashAz = 0;
        internal short ErrorLimitAz = 12800;
        internal short ProportionalAz = 1500;
        internal short IntegralAz = 1000;
        internal short DerivativeAz = 2000;
        internal short OutputLimitAz = 255;
        internal short CurrentLimitAz = 125;
        internal short IntegralLimitAz = 20000;
        internal short _BitsAz = 96;

        internal short ModuleAddress = 1;

        /// <summary>
        /// These initializers leave TicksPerRevMotorAl at 10000, while MakeDefaults sets it to
        /// 10000000, so a new object and one reset by MakeDefaults hold different values. The same
        /// is true of the accelerations, derivatives, current and integral limits and
        /// ModuleAddress.
        /// </summary>
        internal int TicksPerRevScopeAz = 10000;
        internal int TicksPerRevScopeAl = 10000;
        internal int TicksPerRevMotorAz = 10000000;
        internal int TicksPerRevMotorAl = 10000;

        /// <summary>
        /// The six rates are little-endian ints at offsets 80 to 103, followed by PicServoTimout,
        /// BaudRate and ArgoNavisBits as shorts at 104 to 109.
        /// </summary>
        internal int SlewRateAl = 3000000;
        internal int SlewRateAz = 3000000;
        internal int PanRateAl = 100000;
        internal int PanRateAz = 100000;
        internal int GuideRateAl = 5555;
        internal int GuideRateAz = 5555;
        internal short PicServoTimout = 10;
        internal short BaudRate = 1;
        internal short ArgoNavisBits = 192;

        /// <summary>
        /// Packs every setting into b in a fixed order that BufferToVars reads back byte for byte.
        /// Ints take 4 bytes and shorts 2, so the layout ends at offset 126 and b must hold at
        /// least 126 bytes or an IndexOutOfRangeException is thrown part way. Adding, removing or
        /// reordering a field shifts every later offset on both sides.
        /// </summary>
        internal void VariablesToBuffer(byte[] b)
        {
            // j holds the next free offset. Each helper writes at j and returns j plus its width,
            // so the calls must stay in this exact order.
            int j = 0;
            j = BytesFromLong(b, j, AccelerationAl);
            j = BytesFromLong(b, j, BacklashAl);
            // Shorts widen to int here and BytesFromInt keeps their low 16 bits, so a negative
            // short such as -1 is written as 0xFF 0xFF and BufferToVars rebuilds it as -1.
            j = BytesFromInt(b, j, ErrorLimitAl);
            j = BytesFromInt(b, j, ProportionalAl);
            j = BytesFromInt(b, j, IntegralAl);
            j = BytesFromInt(b, j, DerivativeAl);
            j = BytesFromInt(b, j, OutputLimitAl);
            j = BytesFromInt(b, j, CurrentLimitAl);
            j = BytesFromInt(b, j, IntegralLimitAl);
            j = BytesFromInt(b, j, _BitsAl);
            j = BytesFromLong(b, j, AccelerationAz);
            j = BytesFromLong(b, j, BacklashAz);
            j = BytesFromInt(b, j, ErrorLimitAz);
            j = BytesFromInt(b, j, ProportionalAz);
            j = BytesFromInt(b, j, IntegralAz);
            j = BytesFromInt(b, j, DerivativeAz);
            j = BytesFromInt(b, j, OutputLimitAz);
            j = BytesFromInt(b, j, CurrentLimitAz);
            j = BytesFromInt(b, j, IntegralLimitAz);
            j = BytesFromInt(b, j, _BitsAz);
            j = BytesFromInt(b, j, ModuleAddress);

            j = BytesFromLong(b, j, SiderealRate);
            j = BytesFromLong(b, j, SiderealUpDown);
            j = BytesFromLong(b, j, SiderealGoal);
            // BytesFromInt writes the low byte first, and the swap below turns Latitude into high
            // byte first, which is how BufferToVars reads it. For the default 4500 the pair goes
            // from 0x94 0x11 to 0x11 0x94.
            j = BytesFromInt(b, j, Latitude);
            byte tmpb = b[j - 2]; b[j - 2] = b[j - 1]; b[j - 1] = tmpb;

            // Unlike the fields around them, these four are written most significant byte first:
            // 10000 becomes 00 00 27 10 at offsets 64 to 67.
            j = BytesFromLongBigEndian(b, j, TicksPerRevScopeAz);
            j = BytesFromLongBigEndian(b, j, TicksPerRevScopeAl);
            j = BytesFromLongBigEndian(b, j, TicksPerRevMotorAz);
            j = BytesFromLongBigEndian(b, j, TicksPerRevMotorAl);

            j = BytesFromLong(b, j, SlewRateAl);
            j = BytesFromLong(b, j, SlewRateAz);
            j = BytesFromLong(b, j, PanRateAl);
            j = BytesFromLong(b, j, PanRateAz);
            j = BytesFromLong(b, j, GuideRateAl);
            j = BytesFromLong(b, j, GuideRateAz);
            j = BytesFromInt(b, j, PicServoTimout);
            j = BytesFromInt(b, j, BaudRate);
            j = BytesFromInt(b, j, ArgoNavisBits);

            j = BytesFromLong(b, j, SpiralDistance);
            j = BytesFromLong(b, j, SpiralSpeed);
            j = BytesFromLong(b, j, BacklashSpeed);
            j = BytesFromLong(b, j, TicksPerWormRevAz);
            // Changed is raised here even though only the buffer was written and no field value
            // moved.
            Changed = true;

        }

        /// <summary>
        /// Overwrites every field that goes into the buffer with a fixed set of values, including
        /// the eight that start at zero, and raises Changed. FileName is left as it is.
        /// </summary>
        internal void MakeDefaults()
        {
            AccelerationAl = 1000;
            BacklashAl = 0;
            ErrorLimitAl = 12800;
            ProportionalAl = 1500;
            IntegralAl = 1000;
            DerivativeAl = 15000;
            OutputLimitAl = 255;
            CurrentLimitAl = 140;
            IntegralLimitAl = 22000;
            _BitsAl = 96;
            AccelerationAz = 1000;
            BacklashAz = 0;
            ErrorLimitAz = 12800;
            ProportionalAz = 1500;
            IntegralAz = 1000;
            DerivativeAz = 15000;
            OutputLimitAz = 255;
            CurrentLimitAz = 140;
            IntegralLimitAz = 22000;
            _BitsAz = 96;
            ModuleAddress = 2;

            SiderealRate = 5555;
            SiderealUpDown = 200;
            SiderealGoal = 20000000;
            Latitude = 4500;

            TicksPerRevScopeAz = 10000;
            TicksPerRevScopeAl = 10000;
            TicksPerRevMotorAz = 10000000;
            TicksPerRevMotorAl = 10000000;

            SlewRateAl = 3000000;
            SlewRateAz = 3000000;
            PanRateAl = 100000;
            PanRateAz = 100000;
            GuideRateAl = 5555;
            GuideRateAz = 5555;
            PicServoTimout = 10;
            BaudRate = 1;
            ArgoNavisBits = 192;
            SpiralDistance = 25;
            SpiralSpeed = 3000;
            BacklashSpeed = 300000;
            TicksPerWormRevAz = 27777;

            Changed = true;
        }

        /// <summary>
        /// Reverse of VariablesToBuffer: reads the same offsets in the same order, so b must hold
        /// at least 126 bytes. C# evaluates operands left to right, so each b[j++] takes the next
        /// byte in sequence, which these expressions depend on.
        /// </summary>
        internal void BufferToVars(byte[] b)
        {
            // j advances by one for each byte read and reaches 126 at the end.
            int j = 0;
            // Ints are rebuilt little-endian: bytes C0 C6 2D 00 give 0xC0 + 0xC6*256 + 0x2D*65536
            // = 3000000. A fourth byte of 0x80 or more shifts into the sign bit, so negative ints
            // round-trip.
            AccelerationAl = b[j++] + (b[j++] << 8) + (b[j++] << 16) + (b[j++] << 24);
            BacklashAl = b[j++] + (b[j++] << 8) + (b[j++] << 16) + (b[j++] << 24);
            // Each short is rebuilt as an int from 0 to 65535 and then cast. In the default
            // unchecked context 0xFF 0xFF gives 65535, which the cast turns into -1.
            ErrorLimitAl = (short)(b[j++] + (b[j++] << 8));
            ProportionalAl = (short)(b[j++] + (b[j++] << 8));
            IntegralAl = (short)(b[j++] + (b[j++] << 8));
            DerivativeAl = (short)(b[j++] + (b[j++] << 8));
            OutputLimitAl = (short)(b[j++] + (b[j++] << 8));
            CurrentLimitAl = (short)(b[j++] + (b[j++] << 8));
            IntegralLimitAl = (short)(b[j++] + (b[j++] << 8));
            _BitsAl = (short)(b[j++] + (b[j++] << 8));
            AccelerationAz = b[j++] + (b[j++] << 8) + (b[j++] << 16) + (b[j++] << 24);
            BacklashAz = b[j++] + (b[j++] << 8) + (b[j++] << 16) + (b[j++] << 24);
            ErrorLimitAz = (short)(b[j++] + (b[j++] << 8));
            ProportionalAz = (short)(b[j++] + (b[j++] << 8));
            IntegralAz = (short)(b[j++] + (b[j++] << 8));
            DerivativeAz = (short)(b[j++] + (b[j++] << 8));
            OutputLimitAz = (short)(b[j++] + (b[j++] << 8));
            CurrentLimitAz = (short)(b[j++] + (b[j++] << 8));
            IntegralLimitAz = (short)(b[j++] + (b[j++] << 8));
            _BitsAz = (short)(b[j++] + (b[j++] << 8));
            ModuleAddress = (short)(b[j++] + (b[j++] << 8));

            SiderealRate = b[j++] + (b[j++] << 8) + (b[j++] << 16) + (b[j++] << 24);
            SiderealUpDown = b[j++] + (b[j++] << 8) + (b[j++] << 16) + (b[j++] << 24);
            SiderealGoal = b[j++] + (b[j++] << 8) + (b[j++] << 16) + (b[j++] << 24);

            // Byte values are 0 to 255, so first byte * 256 + second byte ranges up to 65535 and the
            // cast gives back a negative short for a high byte of 0x80 or more.
            Latitude = (short)(b[j++] * 256 + b[j++]);

            // Big-endian to match BytesFromLongBigEndian, with the first byte highest, so 00 00 27
            // 10 reads as 0x27*256 + 0x10 = 10000.
            TicksPerRevScopeAz = (b[j++] << 24) + (b[j++] << 16) + (b[j++] << 8) + b[j++];
            TicksPerRevScopeAl = (b[j++] << 24) + (b[j++] << 16) + (b[j++] << 8) + b[j++];
            TicksPerRevMotorAz = (b[j++] << 24) + (b[j++] << 16) + (b[j++] << 8) + b[j++];
            TicksPerRevMotorAl = (b[j++] << 24) + (b[j++] << 16) + (b[j++] << 8) + b[j++];

            SlewRateAl = b[j++] + (b[j++] << 8) + (b[j++] << 16) + (b[j++] << 24);
            SlewRateAz = b[j++] + (b[j++] << 8) + (b[j++] << 16) + (b[j++] << 24);
            PanRateAl = b[j++] + (b[j++] << 8) + (b[j++] << 16) + (b[j++] << 24);
            PanRateAz = b[j++] + (b[j++] << 8) + (b[j++] << 16) + (b[j++] << 24);
            GuideRateAl = b[j++] + (b[j++] << 8) + (b[j++] << 16) + (b[j++] << 24);
            GuideRateAz = b[j++] + (b[j++] << 8) + (b[j++] << 16) + (b[j++] << 24);
            PicServoTimout = (short)(b[j++] + (b[j++] << 8));
            BaudRate = (short)(b[j++] + (b[j++] << 8));
            ArgoNavisBits = (short)(b[j++] + (b[j++] << 8));

            SpiralDistance = b[j++] + (b[j++] << 8) + (b[j++] << 16) + (b[j++] << 24);
            SpiralSpeed = b[j++] + (b[j++] << 8) + (b[j++] << 16) + (b[j++] << 24);
            BacklashSpeed = b[j++] + (b[j++] << 8) + (b[j++] << 16) + (b[j++] << 24);
            TicksPerWormRevAz = b[j++] + (b[j++] << 8) + (b[j++] << 16) + (b[j++] << 24);

            // Changed is raised even if the buffer holds the same values the fields already had.
            Changed = true;
        }

        /// <summary>
        /// Copy parameters into semaphore buffer
        /// </summary>
        protected int BytesFromLong(byte[] b, int idx, int val)
        {
            // Writes val least significant byte first into b[idx] through b[idx+3] and returns the
            // next free offset. b must have room for four bytes from idx.
            b[idx] = (byte)(val & 0xFF);
            b[idx + 1] = (byte)(((val >> 8) & 0xFF));
            b[idx + 2] = (byte)(((val >> 16) & 0xFF));
            b[idx + 3] = (byte)(((val >> 24) & 0xFF));
            return idx + 4;
        }

        /// <summary>
        /// Same four bytes as BytesFromLong in reverse order, with the highest at b[idx]: 10000000
        /// becomes 00 98 96 80.
        /// </summary>
        protected int BytesFromLongBigEndian(byte[] b, int idx, int val)
        {
            b[idx + 3] = (byte)(val & 0xFF);
            b[idx + 2] = (byte)(((val >> 8) & 0xFF));
            b[idx + 1] = (byte)(((val >> 16) & 0xFF));
            b[idx] = (byte)(((val >> 24) & 0xFF));
            return idx + 4;
        }

        /// <summary>
        /// Keeps only the low 16 bits of val, low byte first, and drops any higher bits of an int
        /// argument. Callers pass short fields, so no bits are lost.
        /// </summary>
        protected int BytesFromInt(byte[] b, int idx, int val)
        {
            b[idx] = (byte)(val & 0xFF);
            b[idx + 1] = (byte)(((val >> 8) & 0xFF));
            return idx + 2;
        }
        #endregion

        #region DebugFunctionality
        /// <summary>
        /// Writes a header line, then a timestamp in the current culture's format, then one
        /// key=value line per field, replacing any existing file at fn. X keys carry the Al fields
        /// and Y keys the Az fields. Several keys differ from the field names, such as XRampSpeed
        /// for AccelerationAl and YPECFullTicks for TicksPerWormRevAz.
        /// </summary>
        internal void WriteToFile(string fn)
        {
            try
            {
                using (StreamWriter tw = new StreamWriter(fn))
                {
                    tw.Write("Created by ServoConfig2\r\n");
                    tw.WriteLine(DateTime.Now);
                    tw.WriteLine("XRampSpeed=" + AccelerationAl);
                    tw.WriteLine("XBacklash=" + BacklashAl);
                    tw.WriteLine("XErrorLimit=" + ErrorLimitAl);
                    tw.WriteLine("XPropBand=" + ProportionalAl);
                    tw.WriteLine("XIntegral=" + IntegralAl);
                    tw.WriteLine("XDerivative=" + DerivativeAl);
                    tw.WriteLine("XOutLimit=" + OutputLimitAl);
                    tw.WriteLine("XCurrentLimit=" + CurrentLimitAl);
                    tw.WriteLine("XIntegralLimit=" + IntegralLimitAl);
                    tw.WriteLine("XBits=" + _BitsAl);
                    tw.WriteLine("YRampSpeed=" + AccelerationAz);
                    tw.WriteLine("YBacklash=" + BacklashAz);
                    tw.WriteLine("YErrorLimit=" + ErrorLimitAz);
                    tw.WriteLine("YPropBand=" + ProportionalAz);
                    tw.WriteLine("YIntegral=" + IntegralAz);
                    tw.WriteLine("YDerivative=" + DerivativeAz);
                    tw.WriteLine("YOutLimit=" + OutputLimitAz);
                    tw.WriteLine("YCurrentLimit=" + CurrentLimitAz);
                    tw.WriteLine("YIntegralLimit=" + IntegralLimitAz);
                    tw.WriteLine("YBits=" + _BitsAz);
                    tw.WriteLine("ModuleAddress=" + ModuleAddress);

                    tw.WriteLine("PlatformTrackingRate=" + SiderealRate);
                    tw.WriteLine("PlatformUpDownAdjust=" + SiderealUpDown);
                    tw.WriteLine("PlatformGoal=" + SiderealGoal);
                    tw.WriteLine("Latitude=" + Latitude);

                    tw.WriteLine("AzimuthEncoderTicksPerRev=" + TicksPerRevScopeAz);
                    tw.WriteLine("AltitudeEncoderTicksPerRev=" + TicksPerRevScopeAl);
                    tw.WriteLine("AzimuthMotorTicksPerRev=" + TicksPerRevMotorAz);
                    tw.WriteLine("AltitudeMotorTicksPerRev=" + TicksPerRevMotorAl);

                    tw.WriteLine("XSlewRate=" + SlewRateAl);
                    tw.WriteLine("YSlewRate=" + SlewRateAz);
                    tw.WriteLine("XPanRate=" + PanRateAl);
                    tw.WriteLine("YPanRate=" + PanRateAz);
                    tw.WriteLine("XGuideRate=" + GuideRateAl);
                    tw.WriteLine("YGuideRate=" + GuideRateAz);
                    tw.WriteLine("PicServoCommTimeout=" + PicServoTimout);
                    tw.WriteLine("BaudRate=" + BaudRate);
                    tw.WriteLine("ArgoNavisBits=" + ArgoNavisBits);

                    tw.WriteLine("SpiralDistance=" + SpiralDistance);
                    tw.WriteLine("SpiralSpeed=" + SpiralSpeed);
                    tw.WriteLine("BacklashSpeed=" + BacklashSpeed);
                    tw.WriteLine("YPECFullTicks=" + TicksPerWormRevAz);
                    // A throw from an earlier write skips this Close; the using block then closes
                    // the writer.
                    tw.Close();
                }
            }
            catch (Exception e)
            {
                // Any exception is caught and shown with its message only, so the caller gets no
                // sign of failure.
                System.Windows.Forms.MessageBox.Show("Couldn't write config file! Ex=" + e.Message);
            }

        }

        /// <summary>
        /// Fills each field by looking up the key text that WriteToFile writes, so the key strings
        /// in both methods must stay identical. Short fields take the returned int through an
        /// unchecked cast, so a file value outside -32768 to 32767 wraps; for example, 40000
        /// becomes -25536. Changed is not set and FileName is not updated to fn.
        /// </summary>
        internal void ReadFromFile(string fn)
        {

            AccelerationAl = MyUtil.GetIntFromFile("XRampSpeed=", fn);
            BacklashAl = MyUtil.GetIntFromFile("XBacklash=", fn);
            BacklashAl = MyUtil.GetIntFromFile("XBacklash=", fn);
            ErrorLimitAl = (short)MyUtil.GetIntFromFile("XErrorLimit=", fn);
            ProportionalAl = (short)MyUtil.GetIntFromFile("XPropBand=", fn);
            IntegralAl = (short)MyUtil.GetIntFromFile("XIntegral=", fn);
            DerivativeAl = (short)MyUtil.GetIntFromFile("XDerivative=", fn);
            OutputLimitAl = (short)MyUtil.GetIntFromFile("XOutLimit=", fn);
            CurrentLimitAl = (short)MyUtil.GetIntFromFile("XCurrentLimit=", fn);
            IntegralLimitAl = (short)MyUtil.GetIntFromFile("XIntegralLimit=", fn);
            _BitsAl = (short)MyUtil.GetIntFromFile("XBits=", fn);
            AccelerationAz = MyUtil.GetIntFromFile("YRampSpeed=", fn);
            BacklashAz = MyUtil.GetIntFromFile("YBacklash=", fn);
            BacklashAz = MyUtil.GetIntFromFile("YBacklash=", fn);
            ErrorLimitAz = (short)MyUtil.GetIntFromFile("YErrorLimit=", fn);
            ProportionalAz = (short)MyUtil.GetIntFromFile("YPropBand=", fn);
            IntegralAz = (short)MyUtil.GetIntFromFile("YIntegral=", fn);
            DerivativeAz = (short)MyUtil.GetIntFromFile("YDerivative=", fn);
            OutputLimitAz = (short)MyUtil.GetIntFromFile("YOutLimit=", fn);
            CurrentLimitAz = (short)MyUtil.GetIntFromFile("YCurrentLimit=", fn);
            IntegralLimitAz = (short)MyUtil.GetIntFromFile("YIntegralLimit=", fn);
            _BitsAz = (short)MyUtil.GetIntFromFile("YBits=", fn);

            ModuleAddress = (short)MyUtil.GetIntFromFile("ModuleAddress=", fn);

            SiderealRate = MyUtil.GetIntFromFile("PlatformTrackingRate=", fn);
            SiderealUpDown = MyUtil.GetIntFromFile("PlatformUpDownAdjust=", fn);
            SiderealGoal = MyUtil.GetIntFromFile("PlatformGoal=", fn);
            Latitude = (short)MyUtil.GetIntFromFile("Latitude=", fn);

            // The text file stores the tick counts as plain decimal numbers, so the big-endian
            // handling of the buffer does not apply here.
            TicksPerRevScopeAz = MyUtil.GetIntFromFile("AzimuthEncoderTicksPerRev=", fn);
            TicksPerRevScopeAl = MyUtil.GetIntFromFile("AltitudeEncoderTicksPerRev=", fn);
            TicksPerRevMotorAz = MyUtil.GetIntFromFile("AzimuthMotorTicksPerRev=", fn);
            TicksPerRevMotorAl = MyUtil.GetIntFromFile("AltitudeMotorTicksPerRev=", fn);

            SlewRateAl = MyUtil.GetIntFromFile("XSlewRate=", fn);
            SlewRateAz = MyUtil.GetIntFromFile("YSlewRate=", fn);
            PanRateAl = MyUtil.GetIntFromFile("XPanRate=", fn);
            PanRateAz = MyUtil.GetIntFromFile("YPanRate=", fn);
            GuideRateAl = MyUtil.GetIntFromFile("XGuideRate=", fn);
            GuideRateAz = MyUtil.GetIntFromFile("YGuideRate=", fn);
            PicServoTimout = (short)MyUtil.GetIntFromFile("PicServoCommTimeout=", fn);
            BaudRate = (short)MyUtil.GetIntFromFile("BaudRate=", fn);
            ArgoNavisBits = (short)MyUtil.GetIntFromFile("ArgoNavisBits=", fn);

            SpiralDistance = MyUtil.GetIntFromFile("SpiralDistance=", fn);
            SpiralSpeed = MyUtil.GetIntFromFile("SpiralSpeed=", fn);
            BacklashSpeed = MyUtil.GetIntFromFile("BacklashSpeed=", fn);
            TicksPerWormRevAz = MyUtil.GetIntFromFile("YPECFullTicks=", fn);
        }

        #endregion
    }
}
