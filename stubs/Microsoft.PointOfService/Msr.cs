// Stand-in for Microsoft POS for .NET (Microsoft.PointOfService), whose OPOS device layer exists
// only on Windows and which no package registry serves. PosExplorer finds one magnetic-stripe
// reader ("Msr") when the environment variable MSR_SWIPE_FILE names a file; that reader treats
// each line appended to the file after it is enabled as one swipe and raises DataEvent with the
// track data. A line holds the tracks as a reader sends them (%track1? ;track2? ;track3? or
// +track3?); a line without sentinels is track 2. Without the variable no reader is found.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace Microsoft.PointOfService
{
    public class DeviceInfo
    {
        internal DeviceInfo(string serviceObjectName, string file) { ServiceObjectName = serviceObjectName; File = file; }
        public string ServiceObjectName { get; }
        internal string File { get; }
    }

    public class DeviceCollection : ReadOnlyCollectionBase
    {
        internal DeviceCollection(IEnumerable<DeviceInfo> devices) { foreach (DeviceInfo d in devices) InnerList.Add(d); }
    }

    public class PosExplorer
    {
        /// <summary>Environment variable naming the file the stand-in reader reads swipes from.</summary>
        public const string SwipeFileVariable = "MSR_SWIPE_FILE";
        const string ReaderName = "FileMsr";

        List<DeviceInfo> Find(string type)
        {
            List<DeviceInfo> found = new List<DeviceInfo>();
            string file = Environment.GetEnvironmentVariable(SwipeFileVariable);
            if (string.Equals(type, "Msr", StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(file))
                found.Add(new DeviceInfo(ReaderName, file));
            return found;
        }

        /// <summary>The device of that type with that logical name; an empty name is the default device.</summary>
        public DeviceInfo GetDevice(string type, string logicalName)
        {
            foreach (DeviceInfo d in Find(type))
                if (string.IsNullOrEmpty(logicalName) || d.ServiceObjectName.Equals(logicalName, StringComparison.OrdinalIgnoreCase))
                    return d;
            return null;
        }

        public DeviceCollection GetDevices(string type) { return new DeviceCollection(Find(type)); }

        public object CreateInstance(DeviceInfo device) { return new Msr(device.File); }
    }

    public class PosControlException : Exception
    {
        public PosControlException(string message) : base(message) { }
    }

    public class DataEventArgs : EventArgs
    {
        public DataEventArgs(int status) { Status = status; }
        public int Status { get; }
    }
    public delegate void DataEventHandler(object sender, DataEventArgs e);

    public class DeviceErrorEventArgs : EventArgs
    {
        public DeviceErrorEventArgs(string message) { Message = message; }
        public string Message { get; }
    }
    public delegate void DeviceErrorEventHandler(object sender, DeviceErrorEventArgs e);

    /// <summary>Magnetic-stripe reader reading swipes from a file, one line each.</summary>
    public class Msr
    {
        static readonly HashSet<string> claims = new HashSet<string>();   // a reader is claimed by one instance at a time
        readonly string file;
        readonly Queue<string> swipes = new Queue<string>();
        bool opened;
        Thread reader;
        volatile bool claimed;
        long position;

        internal Msr(string file) { this.file = file; }

        public bool DeviceEnabled { get; set; }
        /// <summary>Cleared before each DataEvent; the application sets it again to get the next swipe.</summary>
        public bool DataEventEnabled { get; set; }
        public bool DecodeData { get; set; }
        public byte[] Track1Data { get; private set; } = new byte[0];
        public byte[] Track2Data { get; private set; } = new byte[0];
        public byte[] Track3Data { get; private set; } = new byte[0];

        public event DataEventHandler DataEvent;
        public event DeviceErrorEventHandler ErrorEvent;

        public void Open()
        {
            if (opened) throw new PosControlException("The device is already open.");
            opened = true;
        }

        /// <summary>Takes the reader for this instance, waiting up to timeout ms while another holds it; swipes written to the file from now on are read.</summary>
        public void Claim(int timeout)
        {
            if (!opened) throw new PosControlException("The device is not open.");
            if (claimed) return;
            DateTime until = DateTime.Now.AddMilliseconds(timeout);
            while (true)
            {
                lock (claims) if (claims.Add(file)) break;
                if (DateTime.Now >= until) throw new PosControlException("The device is claimed by another instance.");
                Thread.Sleep(5);
            }
            position = File.Exists(file) ? new FileInfo(file).Length : 0;
            claimed = true;
            reader = new Thread(Read) { IsBackground = true, Name = "Msr " + file };
            reader.Start();
        }

        public void Release()
        {
            if (!claimed) throw new PosControlException("The device is not claimed.");
            claimed = false;
            lock (claims) claims.Remove(file);
        }

        public void Close()
        {
            if (!opened) throw new PosControlException("The device is not open.");
            if (claimed) Release();
            opened = false;
        }

        void Read()
        {
            StringBuilder partial = new StringBuilder();
            while (claimed)
            {
                try
                {
                    if (File.Exists(file))
                    {
                        using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                        {
                            if (fs.Length < position) { position = 0; partial.Clear(); }   // the file was replaced
                            fs.Position = position;
                            byte[] buffer = new byte[fs.Length - position];
                            int n = fs.Read(buffer, 0, buffer.Length);
                            position += n;
                            partial.Append(Encoding.ASCII.GetString(buffer, 0, n));
                        }
                        string text = partial.ToString();
                        int end;
                        while ((end = text.IndexOf('\n')) >= 0)
                        {
                            string line = text.Substring(0, end).TrimEnd('\r');
                            text = text.Substring(end + 1);
                            if (line.Trim().Length > 0 && DeviceEnabled) swipes.Enqueue(line.Trim());
                        }
                        partial.Clear().Append(text);
                    }
                    if (swipes.Count > 0 && DeviceEnabled && DataEventEnabled && DataEvent != null)
                    {
                        Decode(swipes.Dequeue());
                        DataEventEnabled = false;
                        DataEvent(this, new DataEventArgs(0));
                    }
                }
                catch (Exception ex)
                {
                    ErrorEvent?.Invoke(this, new DeviceErrorEventArgs(ex.Message));
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>Splits a swipe into its tracks; with DecodeData the sentinels are dropped.</summary>
        void Decode(string swipe)
        {
            string[] tracks = new string[3];
            int i = 0;
            while (i < swipe.Length)
            {
                char start = swipe[i];
                int track = start == '%' ? 0 : start == ';' ? (tracks[1] == null ? 1 : 2) : start == '+' ? 2 : -1;
                if (track < 0) break;
                int stop = swipe.IndexOf('?', i + 1);
                if (stop < 0) stop = swipe.Length - 1;
                tracks[track] = DecodeData ? swipe.Substring(i + 1, stop - i - 1) : swipe.Substring(i, stop - i + 1);
                i = stop + 1;
            }
            if (tracks[0] == null && tracks[1] == null && tracks[2] == null) tracks[1] = swipe;
            Track1Data = Encoding.ASCII.GetBytes(tracks[0] ?? "");
            Track2Data = Encoding.ASCII.GetBytes(tracks[1] ?? "");
            Track3Data = Encoding.ASCII.GetBytes(tracks[2] ?? "");
        }
    }
}
