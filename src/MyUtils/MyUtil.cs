using System;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Net.Sockets;
using System.Windows.Forms;

namespace MyUtils
{
	internal class MyUtil
	{
		internal static double SiderealConstant = CNST.SideRate;		//we need this for code that might use this class.

		private static bool InAddDebug;

		internal static bool NoNumsInString (string s)
		{
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] >= '0')
				{
					if (s[i] <= '9')
					{
						return false;
					}
				}
			}
			return true;
		}
		internal static string GetLineFromFile (string fn, int Which)
		{
			StreamReader sr;
			string line;
			int count = 1;

			try
			{
				sr = new StreamReader (fn);
				while ((line = sr.ReadLine()) != null)
				{
					if (count == Which)
					{
						sr.Close();
						return line;
					}
					count++;
				}
				sr.Close();
				return "";
			}
			catch
			{
				return "";
			}
		}

		internal static void AddDebugLine (string s)
		{
			long StartTime = Environment.TickCount;

			// Busy-waits up to 2000 ms for another caller to leave. After that it writes anyway,
			// so this flag only makes overlapping writes less likely.
			while (InAddDebug)
			{
				if (Environment.TickCount - StartTime > 2000)
				{
					break;
				}
			}
			InAddDebug = true;
			try
			{
				DateTime dt = DateTime.Now;
				// Appends to a log in the shared data folder; a failure to open or write is
				// swallowed, and the flag is still cleared.
				StreamWriter sw = File.AppendText (CNST.DataPath + @"CymeRaDebug.txt");
				string line1 = s + " "  + dt.ToString() + " " + dt.Millisecond.ToString();
				sw.WriteLine (line1);
				sw.Close();
			}
			catch
			{
				InAddDebug = false;
			}
			InAddDebug = false;
		}

		//creates a time string from hh:mm:ss.d
		internal static string MakeTimeString (DateTime dt)
		{
			string s = dt.Hour.ToString();

			if (s.Length < 2) s = "0" + s;
			s = s + ":";

			string t = dt.Minute.ToString();
			if (t.Length < 2) t = "0" + t;
			t = t + ":";

			string u = dt.Second.ToString();
			if (u.Length < 2) u = "0" + u;
			u = u + ".";

			// Keeps only tenths of a second, truncated rather than rounded: 987 ms gives 9.87,
			// floored to 9, so the text ends ".9".
			double v = dt.Millisecond / 100.0;
			v = Math.Floor (v);

			s = s + t + u + v.ToString();
			return s;
		}//MakeTimeString

		//This routine will seperate 2 strings seperated by a space.
		internal static string[] SeparateString (string s)
		{
			// Splitting on a space or a tab leaves empty entries wherever two delimiters touch;
			// they are counted out first so the result array is exact. "a  b" gives {"a","b"}.
			string[] s1 = s.Split (" \t".ToCharArray());
			int count = 0;
			foreach (string s2 in s1)
			{
				if (s2.Length >= 1)
					count++;
			}
			string[] s3 = new string [count];
			int count1 = 0;
			// Stops on the number of filled slots, not on s1.Length, so the loop ends as soon as
			// every non-empty piece is copied.
			for (int i = 0; count1 < count; i++)
			{
				if (s1[i].Length < 1)
					continue;
				s3[count1++] = s1[i];
			}
			return s3;
		}//SeparateString


		internal static bool StringIsNumInt (string s)
		{

			if (s.Length < 1) return false;		//empty

			//check to see if all chars are ints
			for (int i=0; i<s.Length; i++)
			{
				if (!IsNumInt (s[i]))
					return false;
			}
			return true;
		}//StringIsNumInt

		internal static bool StringIsDouble (string s)
		{
			if (s.Length < 1) return false;		//empty

			//check to see if all chars are doubles
			for (int i=0; i<s.Length; i++)
			{
				if (!IsDouble (s[i]))
				{
					return false;
				}
			}
			return true;
		}//StringIsDouble

		internal static bool IsDouble (char c)
		{
			if (c > '9')
				return false;
			else if (c == '-')	//this may not be allowed cause it can mess up a pdspecs drag dir.
				return true;
			else if (c == '.')	//decimal pt
				return true;
			else if (c < '0')	//delimiter
				return false;
			else
				return true;	//a number
		}//IsDouble

		internal static bool IsNumInt (char c)
		{
			if (c > '9')
				return false;
			else if (c == '-')	//this may not be allowed cause it can mess up a pdspecs drag dir.
				return true;
			else if (c < '0')	//delimiter
				return false;
			else
				return true;	//a number
		}//IsNumInt

		/// <summary>
		/// Sign is always shown, and the integer part is padded on the left to Len1 characters,
		/// sign included. The fraction is rounded to Len2 digits and padded with zeros. d =
		/// -3.14159, Len1 = 4, Len2 = 2 gives "  -3.14".
		/// </summary>
		internal static string FixNumStr (double d, int Len1, int Len2)
		{
			//make a numeric string of a certain length
			//11-9-2003
			//will handle - and +

			try
			{
				string prefix;
				if (d < 0)
				{
					prefix = "-";
					d = 0 - d;
				}
				else
				{
					prefix = "+";
				}

				// Works on the magnitude, so Floor truncates toward zero and the sign comes only
				// from the prefix. The magnitude is rounded first, so a fraction that rounds up to
				// one carries into the whole number.
				d = Math.Round (d, Len2);
				string s = Math.Floor (d).ToString();
				//get the fractional part as a string.
				double tmp = d - Math.Floor (d);
				tmp = Math.Round (tmp, Len2);
				string s2 = tmp.ToString ("F" + Len2);

				// The fraction is found after whichever separator the current culture prints, so
				// the output always uses '.'.
				char[] seps = {',', '.'};		//this is because of international settings.
				int i = s2.IndexOfAny (seps, 0, s2.Length);
				// If the rounded fraction has no separator (Len2 is 0), IndexOfAny returns -1
				// and the whole text "0" is kept.
				s2 = s2.Substring (i+1);
				s = prefix + s;
				while (s.Length < Len1)
					s = " " + s;
				while (s2.Length < Len2)
					s2 = s2 + "0";
				s = s + "." + s2;
				return s;
			}
			catch
			{
				return "BadStrg";
			}
		}//FixNumStr

		internal static string FixIntStr (long d, int Len1)
		{
			//make a numeric string of a certain length
			//11-9-2003
			//will handle - and +

			try
			{
				string prefix;
				if (d < 0)
				{
					prefix = "-";
					d = 0 - d;
				}
				else
				{
					prefix = "+";
				}

				// The sign is written as "+" or "-" and the integer part is right-aligned to Len1
				// characters, sign included: -42 with Len1 = 5 gives "  -42".
				string s = d.ToString();
				s = prefix + s;
				while (s.Length < Len1)
					s = " " + s;
				return s;
			}
			catch
			{
				return "BadStrg";
			}
		}//FixIntStr

		internal static Color MakeBrighter (Color c)
		{
			int r = c.R;
			int b = c.B;
			int g = c.G;

			// Each channel is lifted by 50 and clipped at 255; alpha is dropped, so the result is
			// always opaque.
			r += 50;
			if (r > 255) r = 255;
			g += 50;
			if (g > 255) g = 255;
			b += 50;
			if (b > 255) b = 255;
			return Color.FromArgb (r, g, b);
		}
		internal static Color MakeSame (Color c)
		{
			int r = c.R;
			int b = c.B;
			int g = c.G;
			// Builds an opaque copy with the same RGB, dropping any alpha.
			return Color.FromArgb (r, g, b);
		}

		internal static double DegsPerSec2MotorSpeed (double dps, double TicksPerRev)
		{
			// Motor speed is ticks per revolution times degrees per second divided by
			// 10.7281494140625, rounded to a whole number. With 1,000,000 ticks and 0.01 deg/s
			// this gives round(932.1) = 932.
			return Math.Round (TicksPerRev * dps / 10.7281494140625);
		}
		internal static double MotorSpeed2DegsPerSec (double Speed, double TicksPerRev)
		{
		    // Treats zero ticks as 1 so the division cannot yield infinity or NaN.
		    if (TicksPerRev == 0) TicksPerRev = 1;
			return Speed / TicksPerRev * 10.7281494140625;
		}

		internal static double TicksPerRev2SiderealRate(double TicksPerRev)
		{
			// Rounded product of TicksPerRev and SiderealConstant. With 1,000,000 ticks this gives
			// round(389.43) = 389.
			return Math.Round (TicksPerRev * SiderealConstant);
		}

		internal static double Get2ndDoubleFromFile (string DoubleName, string TFileName)
		{
			StreamReader sr = File.OpenText (TFileName);
			string input;
			double ret;

			while ((input = sr.ReadLine()) != null)
			{
				// Matches the name only as a prefix at the start of the line and is
				// case-sensitive, so a shorter name can hit a longer key that begins with it.
				if (string.Compare (input, 0, DoubleName, 0, DoubleName.Length, false) == 0)
				{
					sr.Close();
					try
					{
						// Takes the text after the second '='. For "Name=a=2.5" this parses "2.5".
						// Returns 0 if parsing fails and -1 if the name is absent.
						input = input.Substring (input.IndexOf("=")+1);
						input = input.Substring(input.IndexOf ("="));
						ret = Convert.ToDouble (input.Substring(1));
					}
					catch
					{
						ret = 0;
					}
					return ret;
				}
			}
			sr.Close();
			return -1;
		}//Get2ndDoubleFromFile


		internal static double GetNextValueFromFile (string fn, string label, int lineafter)
		{
			//loop through the the whole file until label is found.
			//then go 2 lines more and get a double from the label line.
			StreamReader sr = File.OpenText (fn);
			string input;
			int i;

			while ((input = sr.ReadLine()) != null)
			{
				// Matches the label anywhere in the line. The first hit wins, and the line
				// lineafter lines below it is parsed.
				if (input.IndexOf (label) >= 0)
				{
					//got a label. now step ahead lines.

					for (i=0; i<lineafter; i++)
					{
						if ((input = sr.ReadLine()) == null)
						{
							sr.Close();
							throw new ArgumentOutOfRangeException();
						}
					}
					sr.Close();
					//we got our line.
					input = input.Trim();

					try
					{
						// Boolean settings stored as False/True are mapped to 0 and 1 before
						// numeric parsing.
						if (input.IndexOf ("False") >= 0) return 0;		//for chksend
						if (input.IndexOf ("True") >= 0) return 1;
						return Convert.ToDouble (input);
					}
					catch
					{
						sr.Close();
						throw new ArgumentOutOfRangeException();
					}
				}//if IndexOf
			}//while
			sr.Close();
			//didn't find the label
			throw new ArgumentOutOfRangeException();				//default err
		}//GetNextValueFromFile

		internal static double GetNextNextValueFromFile (string fn, string label1, string label2, int lineafter, out int Len)
		{
			//loop through the the whole file until label is found.
			//then go 2 lines more and get a double from the label line.
			StreamReader sr = File.OpenText (fn);
			string input;
			int i;

			Len = 0;

			while ((input = sr.ReadLine()) != null)
			{
				if (input.IndexOf (label1) >= 0)
				{
					// The search for label2 starts only after the first label1 line, and a missing
					// label2 is never retried from a later label1.
					while ((input = sr.ReadLine()) != null)
					{
						if (input.IndexOf (label2) >= 0)
						{
							//got a label. now step ahead lines.

							for (i=0; i<lineafter; i++)
							{
								if ((input = sr.ReadLine()) == null)
								{
									sr.Close();
									throw new ArgumentOutOfRangeException();
								}
							}
							sr.Close();
							//we got our line.
							input = input.Trim();

							try
							{
								// Len is set only when the value line is reached; on every failure
								// path it stays 0.
								Len = input.Length;
								return Convert.ToDouble (input);
							}
							catch
							{
								sr.Close();
								throw new ArgumentOutOfRangeException();
							}
						}//if IndexOf
					}//while
				}//if IndexOf
			}//while
			sr.Close();
			//didn't find the label
			throw new ArgumentOutOfRangeException();				//default err
		}//GetNextNextValueFromFile

		internal static string GetNextNextStringFromFile (string fn, string label1, string label2, int lineafter)
		{
			//loop through the the whole file until label is found.
			//then go 2 lines more and get a double from the label line.
			StreamReader sr = File.OpenText (fn);
			string input;
			int i;

			while ((input = sr.ReadLine()) != null)
			{
				if (input.IndexOf (label1) >= 0)
				{
					while ((input = sr.ReadLine()) != null)
					{
						if (input.IndexOf (label2) >= 0)
						{
							//got a label. now step ahead lines.

							for (i=0; i<lineafter; i++)
							{
								if ((input = sr.ReadLine()) == null)
								{
									sr.Close();
									throw new ArgumentOutOfRangeException();
								}
							}
							sr.Close();
							//we got our line.
							return input;
						}//if IndexOf
					}//while
				}//if IndexOf
			}//while
			sr.Close();
			//didn't find the label
			throw new ArgumentOutOfRangeException();				//default err
		}//GetNextNextStringFromFile

		internal static string GetNextStringFromFile (string fn, string label, int lineafter)
		{
			StreamReader sr = File.OpenText (fn);
			string input;
			int i;

			while ((input = sr.ReadLine()) != null)
			{
				if (string.Compare (input, 0, label, 0, label.Length, false) == 0)
				{
					//got a label. now step ahead lines.
					for (i=0; i<lineafter; i++)
					{
						if ((input = sr.ReadLine()) == null)
						{
							sr.Close();
							throw new ArgumentOutOfRangeException();
						}
					}
					sr.Close ();
					return input;				//got our line.

				}//if compare
			}//while
			sr.Close();
			//didn't find the label
			throw new ArgumentOutOfRangeException();				//default err
		}

		internal static double GetDoubleFromFile (string DoubleName, string TFileName)
		{
			StreamReader sr = File.OpenText (TFileName);
			string input;

			while ((input = sr.ReadLine()) != null)
			{
				if (string.Compare (input, 0, DoubleName, 0, DoubleName.Length, false) == 0)
				{
					sr.Close();
					// The value is everything after the name prefix, so the name passed in must
					// include any '=' or the conversion fails and throws.
					return Convert.ToDouble(input.Substring (DoubleName.Length));
				}
			}
			sr.Close();
			return -1;
		}//GetDoubleFromFile

		internal static string GetFileFromPath (string PathPlusFileName)
		{
			int i = PathPlusFileName.LastIndexOf ("\\");
			// A backslash at index 0 is not treated as a separator, so "\x" is returned unchanged.
			if (i > 0)
				return PathPlusFileName.Substring (i+1);
			else
				return PathPlusFileName;
		}//GetFileFromPath

		internal static string GetStringFromFile (string StringName, string TFileName)
		{
			StreamReader sr = File.OpenText (TFileName);
			string input;

			while ((input = sr.ReadLine()) != null)
			{
				if (string.Compare (input, 0, StringName, 0, StringName.Length, false) == 0)
				{
					sr.Close();
					// Takes the text after the first '='. A second '=' at an index above 1 cuts it
					// off, so anything after it is dropped. An empty value gives "NoName", and a
					// missing name gives "".
					input = input.Substring (input.IndexOf("=")+1);

					int i = input.IndexOf ("=");

					if (input.Length < 1)
						return "NoName";
					if (i > 1)
						input = input.Substring (0, i);				//no comments
					return input;
				}
			}
			sr.Close();
			return "";
		}//GetStringFromFile

		internal static int GetIntFromString (string numStg)
		{	//strips off alpha chars and then converts the number
			try
			{
				string s = ToStrings.GetNumberFromString (numStg);
				return Convert.ToInt32 (s);
			}
			catch
			{
				// A sentinel that no valid setting should hold, so a failed parse stands out.
				return -99999999;			//something will be wrong when this
											//is removed, so we should see it.
			}
		}
		internal static double GetDoubleFromString (string numStg)
		{	//strips off alpha chars and then converts the number
			string s = ToStrings.GetNumberFromString (numStg);
			return Convert.ToDouble (s);
		}

		internal static int GetIntFromFile (string IntName, string TFileName)
		{
			if (!File.Exists (TFileName))
				return -1;

			StreamReader sr = File.OpenText (TFileName);
			string input;

			while ((input = sr.ReadLine()) != null)
			{
				if (string.Compare (input, 0, IntName, 0, IntName.Length, false) == 0)
				{
					sr.Close();
					// The search for '=' starts at index 2, so keys of at least two characters are
					// assumed.
					int i = input.IndexOf ("=", 2);		//skip past 1st entry
					string s1 = input.Substring (i+1);
					s1 = s1.Trim();
					return Convert.ToInt32 (s1);
				}
			}
			sr.Close();
			return -1;
		}//GetIntFromFile

		internal static void WriteIntToFile (int Val, string IntName, string TFileName)
		{
			int ErrNo=0;
			try
			{
				// Only the first 256 lines are read; any beyond that are lost when the file is
				// rewritten. A file already holding 256 kept lines plus a new key overflows the
				// array and ends in the failure message.
				int MaxLen = 256;		//max length of our settings file
				string[] s = new string[MaxLen];
				StreamReader ss;
				int linecount;
				bool DoneIt;
				int i;
				if (!File.Exists (TFileName))
				{
					ErrNo = 1;
					StreamWriter sw1 = new StreamWriter (TFileName);
					ErrNo = 2;
					sw1.WriteLine (IntName + "=" + Val.ToString());
					ErrNo = 3;
					sw1.Close();
					return;
				}
				ErrNo = 4;
				ss = new StreamReader (TFileName);
				ErrNo = 5;
				linecount = 0;
				DoneIt = false;
				for (i=0; i<MaxLen; i++)
				{
					ErrNo = 6;
					string inp="";
					if (ss.Peek() >= 0)
						inp = ss.ReadLine();
					else
					{
						break;
					}
					// Blank lines are dropped from the rewritten file.
					if (inp.Length == 0) continue;
					int idx = linecount;
					s[idx] = inp;
					linecount++;
					string s1Name = s[idx];
					int eqIndex = s1Name.IndexOf("=");
					int count = 0;
					if (eqIndex > 0)
					{
						count = s[idx].Length - eqIndex;
						s1Name = s1Name.Remove(eqIndex,count);
					}
					// Every line whose key matches exactly is replaced, duplicates included. If no
					// line matches, the key is appended at the end.
					if (string.Compare (s1Name, IntName) == 0)
					{
						DoneIt = true;
						s[idx] = IntName + "=" + Val.ToString();
					}
				}
				ss.Close();
				if (!DoneIt)
				{
					s[linecount] = IntName + "=" + Val.ToString();
					linecount++;
					ErrNo = 7;
				}
				ErrNo = 8;
				StreamWriter sw = new StreamWriter (TFileName);
				ErrNo = 9;
				for (int j=0; j<linecount; j++)
				{
					sw.WriteLine (s[j]);
					ErrNo = 10;
				}
				sw.Close();
				ErrNo = 11;
			}
			catch
			{
				// ErrNo records the last step reached, so the message shows how far the rewrite
				// got.
				MessageBox.Show ("WriteToInt Failed! ErrorNo=" + ErrNo.ToString());
			}

		}//WriteIntToFile

	}//end MyUtil
}
