using System;
using System.Windows.Forms;

namespace MyUtils
{
	//Strings are needed so many places it's better to have one class to handle everything.
	internal class ToStrings
	{
		#region NumberFormatting

		/// <summary>
		/// Returns the first run of digits, '-' or '.' found in the string: "Speed=-12.5rpm" gives
		/// "-12.5". A leading '+' is found by IndexOfAny but rejected by IsNum, so "+5" gives "".
		/// No digits gives "".
		/// </summary>
		internal static string GetNumberFromString (string ns)
		{
			string test = "0123456789-+.";
			char[] t1 = test.ToCharArray();
			int start = ns.IndexOfAny (t1);
			int end = start;
			if (start >= 0)
			{
				for (int i=start; i<ns.Length; i++)
				{
					if (IsNum (ns[i]))
						end++;
					else
						break;
				}
			}
			string s = "";
			if (start >= 0)
			{
				if (end >= start)
				{
					s = ns.Substring (start, end - start);
				}
			}
			return s;
		}//GetNumberFromString

		internal static string Rads2Time (double ts)
		{
			string s;
			if (ts < 0)
			{
				ts = 0 - ts;
				s = "-";
			}
			else s = "";
			//how to show -0:25:00 rather than 23:30:00?
			//test for negative and flip sign of result

			while (ts > MyUtils.CNST.PT2)
				ts -= MyUtils.CNST.PT2;

			// Angles equal to or below 2π are not wrapped, so exactly 2π shows as 24:00:00.
			// The whole seconds are counted once, rounded to a microsecond before flooring, so a
			// time on an exact second is not shown one short because of rounding error.
			double t = Math.Floor (Math.Round (ts * MyUtils.CNST.R2H * 3600, 6));
			double h = Math.Floor (t / 3600);
			double m = Math.Floor ((t - h * 3600) / 60);
			// Math.Floor never returns 60 here, so this carry never fires.
			if (m > 59.99999)
			{
				m = 0;
				h ++;
			}
			double sec = t - h * 3600 - m * 60;
			if (h < 10)
				s += "0";
			s += Convert.ToString (h);
			s += ":";
			string m1;
			if (m < 10)
				m1 = "0";
			else
				m1 = "";
			m1 += Convert.ToString (m);
			m1 += ":";
			string s1;
			if (sec < 10)
				s1 = "0";
			else
				s1 = "";
			s1 += Convert.ToString (sec);
			return s + m1 + s1;
		}//Rads2Time

		internal static string Rads2Timedp (double ts)
		{                                       //dp added 11-23-2003
			string s;
			if (ts < 0)
			{
				ts = 0 - ts;
				s = "-";
			}
			else s = "";
			//how to show -0:25:00 rather than 23:30:00?
			//test for negative and flip sign of result

			while (ts > MyUtils.CNST.PT2)
				ts -= MyUtils.CNST.PT2;

			double h = Math.Floor (ts * MyUtils.CNST.R2H);
			double m = Math.Floor ((ts * MyUtils.CNST.R2H - h) * 60);
			if (m > 59.99999)
			{
				m = 0;
				h ++;
			}
			double sec = ts * MyUtils.CNST.R2H * 60 - h * 60 - m;
			// Rounding to 0.1 s can reach 60.0, so the carry below moves it into the minutes and
			// wraps 24 hours back to 0.
			sec = sec * 60;
			sec = Math.Round (sec, 1);
			if (sec >= 60)
			{
				sec = 0;
				m++;
				if (m > 59.99999)
				{
					m = 0;
					h++;
				}
				if (h >= 24)
					h = 0;
			}
			if (h < 10)
				s += "0";
			s += Convert.ToString (h);
			s += ":";
			string m1;
			if (m < 10)
				m1 = "0";
			else
				m1 = "";
			m1 += Convert.ToString (m);
			m1 += ":";
			string s1;
			if (sec < 10)
				s1 = "0";
			else
				s1 = "";
			s1 += Convert.ToString (sec);
			// Whole seconds get ".0" added so the field always shows one decimal place.
			if (sec == Math.Floor (sec))
				s1 += ".0";
			return s + m1 + s1;
		}//Rads2Timedp

		internal static string Rads2Degs (double ds)
		{
			string s;
			if (ds < 0)
			{
				ds = 0 - ds;
				s = "-";
			}
			else s = "";
			//how to show -0:25:00 rather than 23:30:00?
			//test for negative and flip sign of result

			while (ds > MyUtils.CNST.PT2)
				ds -= MyUtils.CNST.PT2;

			double d = Math.Floor (ds * MyUtils.CNST.R2D);
			double m = Math.Floor ((ds * MyUtils.CNST.R2D - d) * 60);
			if (m > 59.99999)
			{
				m = 0;
				d ++;
			}
			double sec = ds * MyUtils.CNST.R2D * 60 - d * 60 - m;
			// Rounding to whole seconds can produce 60, which is carried into minutes and degrees.
			sec = Math.Round (sec * 60, 0);
			if (sec > 59.99999)
			{
				sec = 0;
				m ++;
				if (m > 59.99999)
				{
					m = 0;
					d ++;
				}
			}
			if (d < 10)
				s += "0";
			s += Convert.ToString (d);
			s += ":";
			string m1;
			if (m < 10)
				m1 = "0";
			else
				m1 = "";
			m1 += Convert.ToString (m);
			m1 += ":";
			string s1;
			if (sec < 10)
				s1 = "0";
			else
				s1 = "";
			s1 += Convert.ToString (sec);
			return s + m1 + s1;
		}

		internal static string Rads2Degsdp (double ds)
		{                                               //dp added 11-23-2003
			string s;
			if (ds < 0)
			{
				ds = 0 - ds;
				s = "-";
			}
			else s = " ";
			                                            //try using a space in place of missing -
			//how to show -0:25:00 rather than 23:30:00?
			//test for negative and flip sign of result

			while (ds > MyUtils.CNST.PT2)
				ds -= MyUtils.CNST.PT2;

			double d = Math.Floor (ds * MyUtils.CNST.R2D);
			double m = Math.Floor ((ds * MyUtils.CNST.R2D - d) * 60);
			if (m > 59.99999)
			{
				m = 0;
				d ++;
			}
			double sec = ds * MyUtils.CNST.R2D * 60 - d * 60 - m;
			sec = Math.Round (sec * 60, 1);
			if (sec > 59.99999)
			{
				sec = 0;
				m ++;
				if (m > 59.99999)
				{
					m = 0;
					d ++;
				}
			}
			if (d < 10)
				s += "0";
			s += Convert.ToString (d);
			s += ":";
			string m1;
			if (m < 10)
				m1 = "0";
			else
				m1 = "";
			m1 += Convert.ToString (m);
			m1 += ":";
			string s1;
			if (sec < 10)
				s1 = "0";
			else
				s1 = "";
			s1 += Convert.ToString (sec);
			// Pads whole seconds with ".0": a sec of 5 becomes "05.0". Values of 10 or more such
			// as "12" are left without a decimal part.
			if (s1.Length < 3)
				s1 += ".0";
			return s + m1 + s1;
		}

		internal static double Degs2Rads (string degs)
		{
			bool f = false;
			string delim = " ,:;";
			char[] delims = delim.ToCharArray();
			string[] nums = null;
			// Splits into at most 3 parts, so any further delimiters stay in the seconds field and
			// make its conversion throw. Empty fields from doubled delimiters are dropped.
			nums = degs.Split (delims, 3, StringSplitOptions.RemoveEmptyEntries);
			if (nums.Length == 0 || !StringIsNum (nums[0])) return 0;
			double d = Convert.ToDouble (nums[0]);
			// The sign is stripped and then re-applied to the sum, so "-10:30" gives -(10 + 0.5)°
			// rather than -10 + 0.5.
			if (nums[0].StartsWith ("-"))
			{
				d = 0 - d;
				f = true;
			}
			if (nums.GetLength (0) <= 1)
			{
				if (f) return (0 - d) * MyUtils.CNST.D2R;
				return d * MyUtils.CNST.D2R;
			}
			double m = Convert.ToDouble (nums[1]);
			if (nums.GetLength (0) <= 2)
			{
				d = (d + (m / 60)) * MyUtils.CNST.D2R;
				if (f) return 0 - d;
				return d;
			}
			double s = Convert.ToDouble (nums[2]);
			d = (d + (m / 60) + (s / 3600)) * MyUtils.CNST.D2R;
			if (f) 	d = 0 - d;
			return d;
		}

		internal static double Time2Rads (string time)
		{
			bool f = false;
			string delim = " ,:;";
			char[] delims = delim.ToCharArray();
			string[] nums = null;
			// Hours become radians at 15° each, so "1:30" gives 1.5 × 0.2618 = 0.3927.
			nums = time.Split (delims, 3, StringSplitOptions.RemoveEmptyEntries);
			if (nums.Length == 0 || !StringIsNum (nums[0])) return 0;
			double d = Convert.ToDouble (nums[0]);
			if (nums[0].StartsWith ("-"))
			{
				d = 0 - d;
				f = true;
			}
			if (nums.GetLength (0) <= 1)
			{
				if (f) return (0 - d) * MyUtils.CNST.H2R;
				return d * MyUtils.CNST.H2R;
			}
			double m = Convert.ToDouble (nums[1]);
			if (nums.GetLength (0) <= 2)
			{
				d = (d + (m / 60)) * MyUtils.CNST.H2R;
				if (f) return 0 - d;
				return d;
			}
			double s = Convert.ToDouble (nums[2]);
			d = (d + (m / 60) + (s / 3600)) * MyUtils.CNST.H2R;
			if (f) 	d = 0 - d;
			return d;
		}

		internal static bool StringIsNum (string s)
		{
			if (s.Length < 1) return false;
			for (int i=0; i<s.Length; i++) if (!IsNum (s[i])) return false;
			return true;
		}//StringIsNum

		internal static bool StringIsDegs (string s)
		{
			if (s.Length < 1) return false;
			for (int i=0; i<s.Length; i++) if (!IsNumOrDelim (s[i])) return false;
			return true;
		}//StringIsDegs

		private static bool IsNum (char c)
		{
			if (c > '9')
				return false;
			else if (c == '-')
				return true;
			else if (c == '.')	//decimal pt
				return true;
			else if (c < '0')	//delimiter
				return false;
			else
				return true;	//a number
		}//IsNum
		private static bool IsNumOrDelim (char c)
		{
			// Allows digits, ':' and ';', plus space, '-' and '.'. A comma is rejected, although
			// the parsers accept it as a delimiter.
			if (c > ';')
				return false;
			else if (c == '-')
				return true;
			else if (c == '.')
				return true;
			else if (c == ' ')
				return true;
			else if (c < '0')	//delimiter
				return false;
			else
				return true;	//a number
		}//IsNumOrDelim
		#endregion
	}
}
