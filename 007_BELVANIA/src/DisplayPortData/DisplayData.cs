/*
 * Declares the delegate type for port-data handlers, taking a sender and PortDataReciveEventArgs.
 */
using System.IO.Ports;
namespace DisplayPortData
{
    public delegate void PortDataReceivedEventHandle(object sender, PortDataReciveEventArgs e);
}
