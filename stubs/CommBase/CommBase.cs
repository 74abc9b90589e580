// Stands in for the JH.CommBase serial-line library, which no package registry serves: a small working
// replacement holding only what CommPort and ServoComm call. Open() opens the port name that
// CommLineSettings.SetStandard got, less its trailing ':', as a file in the working directory ("COM3:"
// opens ./COM3, a link to a serial device or a pseudo-terminal), through FileStreams, because Mono's
// SerialPort cannot open a pseudo-terminal. The line's speed and framing are left as the device has them.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace JH.CommBase
{
    public enum ASCII : byte
    {
        LF = 0x0A
    }

    public class CommLineSettings
    {
        public string port = "COM1:";
        public ASCII rxTerminator = ASCII.LF;

        /// <summary>
        /// The speed is left as the device has it.
        /// </summary>
        public void SetStandard(string port, int baudRate)
        {
            this.port = port;
        }
    }

    /// <summary>
    /// The port as CommLine's users see it. It is kept after Close, so IsOpen then reads false.
    /// </summary>
    public class SerialFile
    {
        internal FileStream rx;
        internal FileStream tx;
        readonly CommLine line;

        internal SerialFile(CommLine line)
        {
            this.line = line;
        }

        public bool IsOpen
        {
            get { return tx != null; }
        }

        public void DiscardInBuffer()
        {
            line.RxBufferP = 0;
        }

        /// <summary>
        /// Every Send has written its bytes before it returns, so nothing waits to go out.
        /// </summary>
        public void DiscardOutBuffer()
        {
        }
    }

    /// <summary>
    /// A receive thread hands each line ending in the settings' rxTerminator, without it, to OnRxLine,
    /// or, while RcvBytesExpected is above 0, exactly that many bytes to OnRxCnt.
    /// </summary>
    public abstract class CommLine
    {
        [StructLayout(LayoutKind.Sequential)]
        struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        const short POLLIN = 1;

        [DllImport("libc", SetLastError = true)]
        static extern int poll([In, Out] PollFd[] fds, uint nfds, int timeout);

        CommLineSettings settings;
        readonly byte[] rxBuffer = new byte[0x2000];

        public readonly SerialFile SPort;
        public volatile uint RcvBytesExpected = 0;
        public volatile uint RxBufferP = 0;

        protected CommLine()
        {
            SPort = new SerialFile(this);
        }

        protected void Setup(CommLineSettings s)
        {
            settings = s;
        }

        /// <summary>
        /// Throws when the port file cannot be opened.
        /// </summary>
        public bool Open()
        {
            Close();
            string name = settings.port.TrimEnd(':');
            FileStream rx = new FileStream(name, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            FileStream tx = new FileStream(name, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            RxBufferP = 0;
            lock (SPort)
            {
                SPort.rx = rx;
                SPort.tx = tx;
            }
            Thread t = new Thread(() => ReceiveThread(rx));
            t.IsBackground = true;
            t.Start();
            return true;
        }

        /// <summary>
        /// The receive thread sees the port closed within 100 ms and closes its own stream.
        /// </summary>
        public void Close()
        {
            lock (SPort)
            {
                if (SPort.tx != null) SPort.tx.Dispose();
                SPort.rx = SPort.tx = null;
            }
        }

        public void Send(string s)
        {
            byte[] b = Encoding.ASCII.GetBytes(s);
            Send(b, (uint)b.Length, 0);
        }

        /// <summary>
        /// bytesExpected above 0 makes the reply come back through OnRxCnt once that many bytes are in.
        /// </summary>
        public void Send(byte[] b, uint count, uint bytesExpected)
        {
            RcvBytesExpected = bytesExpected;
            try
            {
                lock (SPort)
                {
                    if (SPort.tx == null) return;
                    SPort.tx.Write(b, 0, (int)count);
                    SPort.tx.Flush();
                }
            }
            catch (IOException e)
            {
                Lost(e);
            }
        }

        /// <summary>
        /// The device has gone (a pseudo-terminal whose other side ended): the port is closed.
        /// </summary>
        void Lost(Exception e)
        {
            Close();
            OnRxException(e);
        }

        protected virtual void OnRxException(Exception e) { }
        protected virtual void OnRxLine(string s) { }
        protected virtual void OnRxCnt(byte[] b, uint cnt) { }

        void ReceiveThread(FileStream rx)
        {
            PollFd[] fds = { new PollFd { fd = rx.SafeFileHandle.DangerousGetHandle().ToInt32(), events = POLLIN } };
            byte[] chunk = new byte[256];
            try
            {
                while (SPort.rx == rx)
                {
                    if (poll(fds, 1, 100) <= 0) continue;
                    int n = rx.Read(chunk, 0, chunk.Length);
                    if (n <= 0) throw new EndOfStreamException();
                    for (int i = 0; i < n && SPort.rx == rx; i++) Take(chunk[i]);
                }
            }
            catch (Exception e)
            {
                if (SPort.rx == rx) Lost(e);
            }
            rx.Dispose();
        }

        void Take(byte c)
        {
            rxBuffer[RxBufferP++] = c;
            uint n = RxBufferP;
            if (RcvBytesExpected > 0)
            {
                if (n < RcvBytesExpected) return;
                RxBufferP = RcvBytesExpected = 0;
                OnRxCnt(rxBuffer, n);
            }
            else if (c == (byte)settings.rxTerminator)
            {
                RxBufferP = 0;
                OnRxLine(Encoding.ASCII.GetString(rxBuffer, 0, (int)n - 1));
            }
        }
    }
}
