// Stand-in for the receive side of System.IO.Ports.SerialPort under Mono, compiled into the program
// only off Windows (the csproj takes ../stubs/**/*.cs there). SeriComPort declares its port as a plain
// `SerialPort` inside RenlaNex.Class.Comm, so that name binds to this class; a Windows build uses the
// framework's port. Mono never raises DataReceived, and its ReadExisting/Read wait for data when none
// has come; this class raises DataReceived when new bytes wait and reads only what is there, as the
// framework's port does on Windows. A real port also loses what came while it was closed, so Open
// drops what a pty kept.
using System.IO.Ports;
using System.Reflection;
using System.Threading;

namespace RenlaNex.Class.Comm
{
    public class SerialPort : System.IO.Ports.SerialPort
    {
        public new event SerialDataReceivedEventHandler DataReceived;
        private readonly object readLock = new object();
        private int openCount;
        private long taken;                                 // bytes read or dropped since the start

        public new void Open()
        {
            base.Open();
            DiscardInBuffer();
            int mine = Interlocked.Increment(ref openCount);
            new Thread(() => Watch(mine)) { IsBackground = true }.Start();
        }

        public new string ReadExisting()
        {
            byte[] buffer = new byte[BytesToRead];
            return Encoding.GetString(buffer, 0, Read(buffer, 0, buffer.Length));
        }

        public new int Read(byte[] buffer, int offset, int count)
        {
            lock (readLock)
            {
                if (count > BytesToRead) count = BytesToRead;
                count = count == 0 ? 0 : base.Read(buffer, offset, count);
                taken += count;
                return count;
            }
        }

        public new void DiscardInBuffer()
        {
            lock (readLock)
            {
                taken += BytesToRead;
                base.DiscardInBuffer();
            }
        }

        // Raised on this port's own thread, like the framework's worker thread, each time bytes have
        // come since the last event; the next event waits until the handler returns.
        private void Watch(int mine)
        {
            var args = (SerialDataReceivedEventArgs)typeof(SerialDataReceivedEventArgs).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(SerialData) }, null).Invoke(new object[] { SerialData.Chars });
            long seen = taken;
            while (mine == openCount && IsOpen)
            {
                Thread.Sleep(10);
                try
                {
                    long arrived;
                    lock (readLock) arrived = taken + BytesToRead;
                    if (arrived > seen)
                    {
                        seen = arrived;
                        DataReceived?.Invoke(this, args);
                    }
                }
                catch (System.Exception) { }
            }
        }
    }
}
