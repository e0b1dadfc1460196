using System;

namespace DisplayPortData
{
    /// <summary>
    /// The data a display port received, for handlers of PortDataReceivedEventHandle (DisplayData.cs).
    /// </summary>
    public class PortDataReciveEventArgs : EventArgs
    {
        public PortDataReciveEventArgs(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; private set; }
    }
}
