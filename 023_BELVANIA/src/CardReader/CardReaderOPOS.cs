/*
 * Opens a magnetic stripe reader through POS for .NET when configuration enables it, and passes
 * each swipe on to subscribers as text. Open reads the settings, finds the service object whose
 * name matches the configured device name, then creates, opens, claims and enables it and hooks
 * its data and error events. Each data event decodes the three tracks as ASCII, picks the
 * configured track or another track that has data, and raises SetCardReaderEvent. Device errors
 * raise SetErrorMessage with a fixed text. ClosingCardReader releases and closes the device and
 * clears the reference.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BELVANIA.Business;
using Microsoft.PointOfService;

namespace BELVANIA.CardReader
{
    public class CardReaderOPOS
    {
        /// <summary>        
        /// MSR           
        /// </summary>        
        private Msr myMSR;

        #region Event
        /// <summary>
        /// Event Delegate 
        /// </summary>
        public delegate void ErrorMessage(string Errors);
        /// <summary>
        /// Event Delegate 
        /// </summary>
        public event ErrorMessage SetErrorMessage;
        /// <summary>
        /// Set Error
        /// </summary>
        public void SetError(string Errors)
        {
            // The message is delivered only when a handler is attached; with none it is dropped.
            if (SetErrorMessage != null)
            {
                SetErrorMessage(Errors);
            }
        }

        /// <summary>
        /// Event Delegate 
        /// </summary>
        public delegate void CardReader(string ReadData);
        /// <summary>
        /// Event Delegate 
        /// </summary>
        public event CardReader SetCardReaderEvent;
        /// <summary>
        /// Set Card Reader
        /// </summary>
        public void CardReaderData(string ReadData)
        {
            // The data handler calls this with an empty string when no track had data, so
            // subscribers must accept empty input.
            if (SetCardReaderEvent != null)
            {
                SetCardReaderEvent(ReadData);
            }
        }
        
        #endregion


        /// <summary>
        /// Returns false without touching hardware when the reader is disabled or the device name
        /// is empty. CardTrack is loaded before the name check and keeps its current value as the
        /// default.
        /// </summary>
        public bool Open()
        {
            bool isuse = Business.AppConfiguration.GetValue("CardReadEnabled", false);
            if (!isuse) return false;
            string deviceName = Business.AppConfiguration.GetValue("CardDeviceName", "");
            CardTrack = Business.AppConfiguration.GetValue("CardTrackNumber", CardTrack);
            if (deviceName.Length < 1) return false;


            try
            {
                PosExplorer posEx = new PosExplorer();
                DeviceInfo devInfo = null;
                
                // Only devices in the "Msr" category are searched, and ServiceObjectName must
                // equal the configured name exactly; the first match is used.
                DeviceCollection posdevices = posEx.GetDevices("Msr");
                foreach (DeviceInfo Dev in posdevices)
                {
                    if (Dev.ServiceObjectName.Equals(deviceName))
                    {
                        devInfo = Dev;
                        break;
                    }
                }

                if (devInfo == null)
                {
                    Utility.WriteErrorLog("NOT FOUND the device by Name :" + deviceName, "CardReaderOPOS.Open ");
                    return false;
                }
                
                // MSR        
                myMSR = (Msr)posEx.CreateInstance(devInfo);
                if (myMSR == null)
                {
                    Utility.WriteErrorLog("NOT FOUND the device by Name :" + deviceName, "CardReaderOPOS.Open ");
                    return false;
                }

                // These steps run in this order because a device must be opened before it can be
                // claimed and claimed before it can be enabled. Claim waits up to 10 milliseconds
                // for exclusive access.
                myMSR.Open();
                myMSR.Claim(10);
                myMSR.DeviceEnabled = true;                
                myMSR.DataEventEnabled = true;
                // With DecodeData set, the Track properties that the data handler reads hold
                // decoded data.
                myMSR.DecodeData = true;                                


                myMSR.DataEvent += new DataEventHandler(myMSR_DataEvent);                
                myMSR.ErrorEvent += new DeviceErrorEventHandler(myMSR_ErrorEvent);
                Utility.WriteLog("Card reader ready...", "Card device open ");
                return true;
            }
            catch (Exception exp)
            {
                // Any exception, including a failed claim, is logged and reported as false, and
                // myMSR keeps whatever instance was already created.
                Utility.WriteErrorLog(exp.Message, "CardReaderOPOS.Open ");
                return false;
            }
        }

        /// <summary>
        /// Does nothing if no device was created. Release and Close are tried separately, so Close
        /// still runs when Release fails; only PosControlException is caught.
        /// </summary>
        public void ClosingCardReader()
        {
            if (myMSR != null)
            {
                try
                {
                    Utility.WriteLog("Releasing....", "ClosingCardReader");
                    myMSR.Release();
                    Utility.WriteLog("Released .", "ClosingCardReader");
                }
                catch (PosControlException pe)
                {
                    string s = pe.Message;
                    Utility.WriteErrorLog(s, "ClosingCardReader ");
                }
                try
                {
                    myMSR.Close();
                }
                catch (PosControlException pe)
                {
                    string s = pe.Message;
                    Utility.WriteErrorLog(s, "ClosingCardReader ");
                }
                myMSR = null;
            }
        }

        #region OPOS Event

        /// <summary>
        /// Card Track
        /// 2 - Track 2 Data ;1 - Track 1 Data
        /// </summary>
        private int CardTrack = 2;

       /// <summary>
       /// Collects each non-empty track under its track number, chooses one string and raises it
       /// through CardReaderData.
       /// </summary>
       void myMSR_DataEvent(object sender, DataEventArgs e)
        {

            System.Text.ASCIIEncoding NetEncoding = new System.Text.ASCIIEncoding();
            try
            {
                var dicData = new Dictionary<int, string>();
                string sdata = string.Empty;
                sdata = NetEncoding.GetString(myMSR.Track1Data);
                if (!string.IsNullOrEmpty(sdata) && sdata.Length > 0)
                {
                    dicData.Add(1, sdata);
                }

                sdata = NetEncoding.GetString(myMSR.Track2Data);
                if (!string.IsNullOrEmpty(sdata) && sdata.Length > 0)
                {
                    dicData.Add(2, sdata);
                }

                sdata = NetEncoding.GetString(myMSR.Track3Data);
                if (!string.IsNullOrEmpty(sdata) && sdata.Length > 0)
                {
                    dicData.Add(3, sdata);
                }

                // Example: with CardTrack 2, a swipe with data on tracks 1 and 2 sends track 2. A
                // swipe with data only on track 1 sends track 1.
                if (dicData.Count > 0)
                {
                    if (dicData.ContainsKey(CardTrack))
                    {
                        sdata = dicData[CardTrack];
                    }
                    else
                    {
                        foreach (var v in dicData.Values)
                        {
                            sdata = v;
                            break;
                        }

                    }
                    // Only the length is logged, not the card data.
                    Utility.WriteLog("Card Data read, length " + sdata.Length, " CardReader ");
                }
                else
                {
                    sdata = string.Empty;
                }
                CardReaderData(sdata);
            }
            catch (Exception l)
            {
                Utility.WriteErrorLog(l.Message, "CardReaderOPOS.Read ");
            }
            // This runs outside the try block because the device turns DataEventEnabled off after
            // it delivers a data event. Without this line, only the first swipe would arrive.
            myMSR.DataEventEnabled = true;
        }

        /// <summary>
        /// The details in e are ignored, so subscribers always receive the same text.
        /// </summary>
        void myMSR_ErrorEvent(object sender, DeviceErrorEventArgs e)
        {            
           
            this.SetError("Card reader error.");
        }

        #endregion
    }
}
