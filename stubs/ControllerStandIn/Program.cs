// A plain stand-in for the mount's servo controller, a device that isn't here. It speaks the
// controller's side of the serial protocol, as ServoComm uses it, on its standard input and output,
// so that socat can put it on a pseudo-terminal in the working directory:
//   socat pty,raw,echo=0,link=COM1 EXEC:"mono ControllerStandIn.exe"
// Its state is plain fields; the configuration block starts as the controller's factory block.
using System;
using System.IO;
using System.Text;

namespace ControllerStandIn
{
    static class Program
    {
        const int FLASHCNFLEN = 128;
        const int SlewRateAlAt = 80;
        const int SlewRateAzAt = 84;

        /// <summary>
        /// The factory block: ScopeConfig.MakeDefaults() laid out by ScopeConfig.VariablesToBuffer.
        /// </summary>
        static readonly byte[] FactoryBlock =
        {
            232, 3, 0, 0, 0, 0, 0, 0, 0, 50, 220, 5, 232, 3, 152, 58,
            255, 0, 140, 0, 240, 85, 96, 0, 232, 3, 0, 0, 0, 0, 0, 0,
            0, 50, 220, 5, 232, 3, 152, 58, 255, 0, 140, 0, 240, 85, 96, 0,
            2, 0, 179, 21, 0, 0, 200, 0, 0, 0, 0, 45, 49, 1, 17, 148,
            0, 0, 39, 16, 0, 0, 39, 16, 0, 152, 150, 128, 0, 152, 150, 128,
            192, 198, 45, 0, 192, 198, 45, 0, 160, 134, 1, 0, 160, 134, 1, 0,
            179, 21, 0, 0, 179, 21, 0, 0, 10, 0, 1, 0, 192, 0, 25, 0,
            0, 0, 184, 11, 0, 0, 224, 147, 4, 0, 129, 108, 0, 0, 0, 0,
        };

        static readonly byte[] block = (byte[])FactoryBlock.Clone();

        // X is the altitude axis, Y the azimuth axis.
        static int firmwareVersion = 35;    // tenths
        static int serialNumber = 1234;
        static int motorX = 120000;
        static int motorY = -45000;
        static int encoderX = 3300;
        static int encoderY = -1250;
        static int errorX = 12;
        static int errorY = -7;
        static int currentX = 40;
        static int currentY = 38;
        static bool autoX = true;
        static bool autoY = false;
        static int volts = 124;             // tenths of a volt
        static int temperature = 31;
        static int keys = 0;
        static int bitsX = 0;
        static int bitsY = 0;
        static int analogX = 0x234;
        static int analogY = 0x123;
        // 0x80 plus limit, 0x40 minus limit, 0x20 home, 0x10 PEC sync
        static int flagsX = 0x80 | 0x20;
        static int flagsY = 0x40;
        static readonly DateTime started = DateTime.Now;

        static readonly Stream input = Console.OpenStandardInput();
        static readonly Stream output = Console.OpenStandardOutput();

        static void Main()
        {
            StringBuilder command = new StringBuilder();
            int c;
            while ((c = input.ReadByte()) >= 0)
            {
                if (c == '\n') continue;
                if (c != '\r')
                {
                    command.Append((char)c);
                    continue;
                }
                Answer(command.ToString());
                command.Clear();
            }
        }

        static void Answer(string command)
        {
            switch (command)
            {
                case "XV": Line(firmwareVersion.ToString()); break;
                case "YV": Line(serialNumber.ToString()); break;
                case "XXA": Line(BitConverter.ToInt32(block, SlewRateAlAt).ToString()); break;
                case "XXB": Line(BitConverter.ToInt32(block, SlewRateAzAt).ToString()); break;
                case "XE": Line(errorX.ToString()); break;
                case "YE": Line(errorY.ToString()); break;
                case "": Line(StatusLine()); break;
                case "XXS": Write(StatusBytes()); break;
                case "SC": Write(WithSum(block)); break;
                case "FC": ReceiveBlock(); break;
                default: Line(command + " is not a known command"); break;
            }
        }

        /// <summary>
        /// Space-separated, in the order ServoComm.ParseStandardResponse reads it.
        /// </summary>
        static string StatusLine()
        {
            return "X" + motorX + " Y" + motorY + " XZ" + encoderX + " YZ" + encoderY +
                " XC" + currentX + " YC" + currentY + " V" + volts + " T" + temperature +
                (autoX ? " XA" : " XM") + (autoY ? " YA" : " YM") + " K" + keys + " D0";
        }

        /// <summary>
        /// 41 bytes as ServoComm.DoTheBinData decodes them; byte 39 is the low byte of the sum of bytes 0-38.
        /// </summary>
        static byte[] StatusBytes()
        {
            byte[] b = new byte[41];
            BitConverter.GetBytes(motorX).CopyTo(b, 1);
            BitConverter.GetBytes(motorY).CopyTo(b, 5);
            BitConverter.GetBytes(encoderX).CopyTo(b, 9);
            BitConverter.GetBytes(encoderY).CopyTo(b, 13);
            b[17] = (byte)keys;
            b[18] = (byte)bitsX;
            b[19] = (byte)bitsY;
            b[21] = (byte)analogY;
            b[22] = (byte)(flagsY | (analogY >> 8));
            b[23] = (byte)analogX;
            b[24] = (byte)(flagsX | (analogX >> 8));
            BitConverter.GetBytes((uint)(DateTime.Now - started).TotalMilliseconds).CopyTo(b, 25);
            b[29] = (byte)temperature;
            int sum = 0;
            for (int i = 0; i < 39; i++) sum += b[i];
            b[39] = (byte)sum;
            return b;
        }

        /// <summary>
        /// The block followed by the 16-bit sum of its bytes, low byte first.
        /// </summary>
        static byte[] WithSum(byte[] data)
        {
            byte[] b = new byte[FLASHCNFLEN + 2];
            Array.Copy(data, b, FLASHCNFLEN);
            int sum = Sum(b);
            b[FLASHCNFLEN] = (byte)sum;
            b[FLASHCNFLEN + 1] = (byte)(sum >> 8);
            return b;
        }

        static int Sum(byte[] b)
        {
            int sum = 0;
            for (int i = 0; i < FLASHCNFLEN; i++) sum += b[i];
            return sum;
        }

        /// <summary>
        /// FC is followed by the 128 block bytes and their sum; the block is stored only when the sum matches.
        /// </summary>
        static void ReceiveBlock()
        {
            byte[] b = new byte[FLASHCNFLEN + 2];
            for (int n = 0; n < b.Length; n++)
            {
                int c = input.ReadByte();
                if (c < 0) return;
                b[n] = (byte)c;
            }
            if ((Sum(b) & 0xFFFF) != b[FLASHCNFLEN] + (b[FLASHCNFLEN + 1] << 8))
            {
                Line("FC checksum error");
                return;
            }
            Array.Copy(b, block, FLASHCNFLEN);
            Line("FC stored");
        }

        static void Line(string s)
        {
            Write(Encoding.ASCII.GetBytes(s + "\r\n"));
        }

        static void Write(byte[] b)
        {
            output.Write(b, 0, b.Length);
            output.Flush();
        }
    }
}
