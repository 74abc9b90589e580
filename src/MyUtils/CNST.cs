/*
 * Holds the numeric settings the rest of the code shares: angle and time conversion factors,
 * limits in radians, command codes, bit flags, and mount and axis codes. Every member is static
 * and read as CNST.Name; only ColorFileName and DataPath are static fields rather than constants,
 * because DataPath needs a folder lookup at run time.
 */
using System;

namespace MyUtils
{
	internal class CNST
	{
		/// <summary>
		/// MyUtil copies this into SiderealConstant, multiplies it by a ticks-per-revolution count
		/// and rounds the product; for example, 1,000,000 ticks gives 389.4, rounded to 389.
		/// </summary>
		internal const double SideRate = 0.00038942519;    //12-6-2004 added for MBox newtype3
		internal const int MaxFastReads = 16384;
		internal const int MaxPECTables = 64;
		internal const int PECTableLength = 256;
		internal const string Version = "V1.2F";
        internal static string ColorFileName = "CymeRaColors.clr";
        /// <summary>
        /// This is built once, when the class is first used. The trailing backslash lets callers
        /// append a bare file name, as MyUtil.AddDebugLine does for its debug log.
        /// </summary>
        internal static string DataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\SiTech\StepDirectionConfig\"; //aug 17
		internal const int MAXSCRIPTLINES = 2048;
		internal const int DefLoopTime = 250;
		internal const double MaxZ3Warp = 0.026179938779909998;		//1.5 degs
		internal const double MaxOffsetDiff = 0.0872664625997;		//5 degs
		//10-31-2003 changed this from 1e-13 to 1e-9
		internal const double ERRORRET = -1E-9;			//special value for debugging
		internal const double MAXALTOFFSET = 0.0872664625997;			//max mount alt offset
		internal const int MAXRETRIES = 50;		//10-17-2003 changed to 50
		internal const double ErrorGain = 2.0;
		internal const double ErrorLimit = 3.0;			//18-Aug-03
		/// <summary>
		/// Two degrees in radians, that is 2 × D2R.
		/// </summary>
		internal const double SLEWTHRESHOLD = 0.03490658503988;
		internal const double R2D = 57.29577951308;
		internal const double D2R = 0.01745329251994;
        internal const double R2M = 3437.7467707849;
        internal const double M2R = 0.00029088820866572;
        internal const double S2R = 4.848136811095e-06;
        internal const double R2S = 206264.80624711167;
		internal const double PD2 = 1.570796326795;
		/// <summary>
		/// Equals 0.1 × M2R: a tenth of an arcminute, or 6 arcseconds, in radians.
		/// </summary>
		internal const double B4SetPoint = 2.9088820866572e-05;
		internal const double STWTime = 400;		//400 ms to slew thresh
        internal const double mS2R = 7.27220521664304e-08;
		/// <summary>
		/// Despite its name, this has the same value as R2H, so it converts radians to hours; H2R
		/// is the reverse factor.
		/// </summary>
		internal const double h2r = 3.819718634205;
		internal const double PT2 = 6.28318530718;
		internal const double pi = 3.14159265359;
		internal const double PI = 3.14159265359;
		internal const double R2H = 3.8197186342054;
        internal const double H2R = 0.26179938779916;
		/// <summary>
		/// 0.05 degrees in radians.
		/// </summary>
		internal const double EncLimit = 0.000872664625997;
		/// <summary>
		/// One second of time in radians: 2π divided by 86,400 seconds. mS2R is the same per
		/// millisecond.
		/// </summary>
		internal const double SOT2R = 7.27220521664304e-05;
		internal const double SSOT2R = 7.292124e-05;
		internal const double AS2R = 4.84813681109536e-06;
		internal const int MaxInits = 65;

		/// <summary>
		/// These command codes are sequential values, not bit flags, so only one can be sent at a
		/// time.
		/// </summary>
		internal const int SlewPlus = 1;
		internal const int SlewMinus = 2;
		internal const int PanPlus = 3;
		internal const int PanMinus = 4;
		internal const int GuidePlus = 5;
		internal const int GuideMinus = 6;
		internal const int FocusTo = 7;
		internal const int StopFocuser = 8;
		internal const int SetLocation = 9;
		internal const int SetInLimit = 10;
		internal const int SetOutLimit = 11;
		internal const int SetReverse = 12;
		internal const double FarFarAway = 1.5e+09;

		//main thred priority values
		internal const int PriorityHigh = 1;
		internal const int PriorityAboveNormal = 2;

        internal const int LogASCOM = 4;     //D L
        internal const int LogComm = 8;  // D L

		/// <summary>
		/// Each mask in this group is a distinct power of two, so several can be combined with OR
		/// in one int and tested with AND.
		/// </summary>
		internal const int IgnoreEncoders = 1;
		internal const int PreciseMode = 2;
		internal const int PoliteMode = 4;
		internal const int DebugMode = 8192;
		internal const int IgnoreEncodersAl = 131072;
		internal const int PreciseModeAl = 262144;
		internal const int PoliteModeAl = 524288;
		internal const int DragMode = 8;
		internal const int UseRotator = 16;
		internal const int UseFocuser = 32;
		internal const int MoveThruPole = 64;
		internal const int AutoGEMFlip = 128;
		internal const int AutoGEMTrackFlip = 2048;
		internal const int AllRed = 4096;
		internal const int APPLYNUTATION = 1048576;
		internal const int APPLYABERRATION = 2097152;
		internal const int AzTickMan = 4194304;
		internal const int AlTickMan = 8388608;
		internal const int AzNoWrap = 16777216;
		internal const int UseAzPot = 33554432;
		internal const int UseAlPot = 67108864;
		internal const int InvertAzPot = 134217728;
		internal const int InvertAlPot = 268435456;

        internal const int axisPrimary = 0;
        internal const int axisSecondary = 1;
        internal const int axisTertiary = 2;

        // compatibility flags
        internal const int EastLookingWest = 0; 
        internal const int WestLookingEast = 1;

        //mount types
        internal const int AltAz = 0;
        internal const int Equatorial = 1;
        internal const int GEM = 2;

        
        public CNST ()
		{}
	}//end CNST
}
