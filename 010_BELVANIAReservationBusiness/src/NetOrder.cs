/*
 * Imports online reservation orders from the web service into the local reservation store on a
 * background thread. The constructor sets the store credentials both on this object and on a
 * separate header, which is attached to the service proxy before each fetch. GetNew keeps the
 * connection strings and starts the worker. The worker reloads tables and reservations, saves or
 * updates each order's customer, books a suggested table through Business, and marks the order as
 * received only when every step succeeded. IsNewCount totals saved reservations, and
 * SetNetReservationIsDining sends a status change for one order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELVANIA.Business;
using BELVANIA.Reservation.Model;
using System.Threading;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using BELVANIA.Reservation.Business;
using System.Text.RegularExpressions;
using BELVANIA.Reservation.DAL;
using System.Data;

namespace BELVANIA.Reservation.Business
{
    /// <summary>
    /// Inherits the credential properties, which the constructor fills, but service calls use the
    /// separate myHeader instance.
    /// </summary>
    public class NetOrder : BELVANIA.Reservation.Business.EvbeNo.CredentialSoapHeader
    {
        EvbeNo.OrderHereWebServiceForIM Res = new EvbeNo.OrderHereWebServiceForIM();
        EvbeNo.CredentialSoapHeader myHeader = new EvbeNo.CredentialSoapHeader();//设置专用报头以验证身份
        private int _IsNewCount = 0;
        private List<string> TerminalConntring = new List<string>();

        public NetOrder(string StoreCode, string StorePassword)
        {
            this.StoreCode = StoreCode;
            this.StorePassword = StorePassword;

            Res.Url = AppConfiguration.GetValue("WebServiceUrl", "https://www.orders.example/OrderHereWebServiceForIM.asmx");

            myHeader.StoreCode = StoreCode;
            myHeader.StorePassword = StorePassword;
        }
        /// <summary>
        /// The worker thread increments this for each saved reservation and nothing here resets it,
        /// so it accumulates across GetNew calls until a caller sets it.
        /// </summary>
        public int IsNewCount
        {
            get { return _IsNewCount; }
            set { _IsNewCount = value; }
        }

        /// <summary>
        /// Returns at once while the import runs on a new thread, which uses the stored connection
        /// list. Each call starts its own thread.
        /// </summary>
        public void GetNew(List<string> Conntring)
        {
            TerminalConntring = Conntring;
            Thread thread = new Thread(new ThreadStart(GetNetReservationOrder));
            thread.Start();
        }

        private void GetNetReservationOrder()
        {
            try
            {
                Res.CredentialSoapHeaderValue = myHeader;

                // A failure here, or anywhere outside the per-order block, falls to the outer
                // catch, which discards the error and ends the thread.
                EvbeNo.NetReservationOrder[] Datass = Res.GetNetReservationOrder(myHeader.StoreCode);

                int length = Datass.Length;
                if (length > 0)
                {
                    // Reloads tables, associations and reservations once per batch, before any
                    // booking, so GetSuggestedTable sees current data. LocalIDs is also read only
                    // once.
                    Business.GetTables(TerminalConntring);
                    Business.GetAssociationTables(TerminalConntring);
                    Business.GetReservations(TerminalConntring);
                    List<long> LocalIDs = DAL.DAL.GetAllReservationID(TerminalConntring);
                    for (int i = 0; i < length; i++)
                    {
                        // IsDealed starts true, so an order already present locally skips the
                        // import but is still marked as received below.
                        bool IsDealed = true;

                        try
                        {
                            long ResID = Convert.ToInt64(Datass[i].ReservationOrderID);

                            if (!LocalIDs.Contains(ResID))
                            {
                                if (!Data.Customers.ContainsKey(Datass[i].CustomerID))
                                {
                                    Data.CurrentCustomer = new Res_Customer();
                                    Data.CurrentCustomer.ID = Datass[i].CustomerID;
                                    Data.CurrentCustomer.Email = Datass[i].Customer.Email;
                                    Data.CurrentCustomer.FirstName = Datass[i].Customer.FirstName;
                                    Data.CurrentCustomer.LastName = Datass[i].Customer.LastName;
                                    // Hyphens and spaces are stripped: "12-34 56" becomes
                                    // "123456".
                                    Data.CurrentCustomer.Phone = Regex.Replace(Datass[i].Customer.Phone, @"\-| ", "");
                                    Data.CurrentCustomer.LastTime = DateTime.Now;
                                    Data.CurrentCustomer.Notes = Datass[i].Customer.Notes;
                                    Data.CurrentCustomer.CustomerAddress.UpdatedDatetime = DateTime.Now;
                                    Data.CurrentCustomer.CustomerAddress.CreatedDatetime = Datass[i].Customer.CreatedDatetime;
                                    Data.CurrentCustomer.CustomerAddress.ProvinceState = Datass[i].Customer.ProvinceName;
                                    Data.CurrentCustomer.CustomerAddress.City = Datass[i].Customer.CityName;
                                    Data.CurrentCustomer.CustomerAddress.Address1 = Datass[i].Customer.Address1;
                                    Data.CurrentCustomer.CustomerAddress.Address2 = Datass[i].Customer.Address2;
                                    Data.CurrentCustomer.CustomerAddress.Notes = Datass[i].Customer.Notes;
                                    // An exception from SaveCustomer clears IsDealed, so the
                                    // booking is not attempted.
                                    try
                                    {
                                        if (!Business.SaveCustomer(TerminalConntring))
                                        {
                                            IsDealed = false;
                                        }
                                    }
                                    catch
                                    {
                                        IsDealed = false;
                                    }
                                }
                                else
                                {
                                    // An existing customer is updated in place in Data.Customers.
                                    // Here a false save clears IsDealed, but an exception from the
                                    // save is swallowed and the booking still goes ahead.
                                    Data.CurrentCustomer = Data.Customers[Datass[i].CustomerID];
                                    Data.CurrentCustomer.Email = Datass[i].Customer.Email;
                                    Data.CurrentCustomer.FirstName = Datass[i].Customer.FirstName;
                                    Data.CurrentCustomer.LastName = Datass[i].Customer.LastName;
                                    Data.CurrentCustomer.Phone = Regex.Replace(Datass[i].Customer.Phone, @"\-| ", "");
                                    Data.CurrentCustomer.LastTime = DateTime.Now;
                                    Data.CurrentCustomer.Notes = Datass[i].Customer.Notes;
                                    Data.CurrentCustomer.CustomerAddress.UpdatedDatetime = DateTime.Now;
                                    Data.CurrentCustomer.CustomerAddress.CreatedDatetime = Datass[i].Customer.CreatedDatetime;
                                    Data.CurrentCustomer.CustomerAddress.ProvinceState = Datass[i].Customer.ProvinceName;
                                    Data.CurrentCustomer.CustomerAddress.City = Datass[i].Customer.CityName;
                                    Data.CurrentCustomer.CustomerAddress.Address1 = Datass[i].Customer.Address1;
                                    Data.CurrentCustomer.CustomerAddress.Address2 = Datass[i].Customer.Address2;
                                    Data.CurrentCustomer.CustomerAddress.Notes = Datass[i].Customer.Notes;
                                    try
                                    {
                                        if (!Business.SaveCustomer(TerminalConntring))
                                        {
                                            IsDealed = false;
                                        }
                                    }
                                    catch
                                    { }
                                }
                                if (IsDealed)
                                {
                                    Data.CurrentReservation = new Model.Reservation();
                                    Data.CurrentReservation.ReservationID = ResID;
                                    Data.CurrentReservation.CustomerId = Datass[i].CustomerID;
                                    // A party size that cannot be converted throws here and is
                                    // caught by the per-order handler.
                                    Data.CurrentReservation.NumberOfPeople = Convert.ToInt32(Data.StringToNumber(Datass[i].PartySize));
                                    Data.CurrentReservation.ReservationTime = Datass[i].Date;
                                    Data.CurrentReservation.Way = 1;//1 for internet, 2 for phone
                                    // GetSuggestedTable reads Data.CurrentReservation, so the
                                    // fields above must be set first.
                                    int count = Business.GetSuggestedTable();
                                    if (count > 0)
                                    {
                                        // The first suggestion is taken. Adding the reservation to
                                        // Data.Reservations makes later orders in this batch treat
                                        // these tables as booked. With no suggestion, the
                                        // reservation is still saved below but never added there.
                                        Data.CurrentReservation.TableID = Data.SuggestedTables[0].TableID;
                                        Data.Reservations.Add(Data.CurrentReservation.ReservationID, Data.CurrentReservation);
                                    }

                                    // UpdateCustomer runs only if SaveReservation succeeded; both
                                    // must succeed for the order to count.
                                    if (Business.SaveReservation(TerminalConntring) && Business.UpdateCustomer(TerminalConntring))
                                    {
                                        IsNewCount++;
                                    }
                                    else
                                    {
                                        IsDealed = false;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception in one order is dropped and clears IsDealed, so the
                            // order is not marked as received.
                            string msg = ex.Message;
                            IsDealed = false;
                        }
                        if (IsDealed)
                        {
                            Res.SetNetReservationOrderIsGet(Datass[i].ReservationOrderID, true);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                string msg = e.Message;
            }
        }

        /// <summary>
        /// 通过Evbenonet修改在线的网络订单状态
        /// </summary>
        public bool SetNetReservationIsDining(string OrderID)
        {
            // Sends the fixed status value 3 for the order and returns the service's result.
            // myHeader is attached to Res only in GetNetReservationOrder.
            return Res.SetNetReservationOrderIsDining(OrderID, 3);
        }
    }
}
