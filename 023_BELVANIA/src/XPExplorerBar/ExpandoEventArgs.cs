/*
 * Event data that carries the Expando an event is about. Collapsed reads that expando's state when
 * it is read, so it needs an expando to have been passed in.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;

namespace BELVANIA.XPExplorerBar
{
    /// <summary>
    /// Defines the event argument for the expando events.
    /// </summary>
    public class ExpandoEventArgs : EventArgs
    {
        private Expando expando;
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ExpandoEventArgs()
        {
            // With this constructor there is no expando, so the Expando property returns null.
            expando=null;
        }
        /// <summary>
        /// Initialisation constructor.
        /// </summary>
        /// <param name="expando"></param>
        public ExpandoEventArgs(Expando expando)
        {
            this.expando=expando;
        }
        ///<summary>Gets the Expando.</summary>
        public Expando Expando
        {
            get
            {
                return expando;
            }
        }
        ///<summary>Gets collapsed state of the expando.</summary>
        public bool Collapsed
        {
            get
            {
                // Reads the expando's Collapsed property at the moment of the call, not a value
                // stored when the event was raised.
                return expando.Collapsed;
            }
        }
    }
}
