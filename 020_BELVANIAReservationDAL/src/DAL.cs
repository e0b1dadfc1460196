/*
 * Loads restaurant tables, table links, upcoming reservations, customers and reservation settings
 * from one or more SQL Server sources into the static Data caches, and writes customers and
 * reservations back out. Every method walks the given list of connection strings in order and gets
 * a connection from ConnectionPool for each one. Most reads stop at the first source that returns
 * rows, while reservation writes go to every source that yields a connection. All queries run
 * through the one shared Sql object, whose Connection, CmdText and parameters are set again before
 * each command. GetTableAssociation should run before GetReservation, because GetReservation marks
 * loaded associations as broken and a later reload would replace those flags.
 */
using System;
using System.Collections.Generic;
using BELVANIA.Reservation.Model;
using System.Threading;
using System.Data;
using BELVANIA.Business;
using BELVANIA.ConnectionPool;
using BELVANIA.Data;
using System.Data.SqlClient;
using System.Text;

namespace BELVANIA.Reservation.DAL
{
    public static class DAL
    {
        /// <summary>
        /// One instance shared by every method here; each call points it at the current source's
        /// connection and command before running it, so commands on it run one at a time in call
        /// order.
        /// </summary>
        public static SqlServer Sql = new SqlServer();

        /// <summary>
        /// Rebuilds Data.Tables and Data.Section from the first source whose query returns rows. If
        /// no source yields a connection or any rows, both caches are left as they were.
        /// </summary>
        public static void GetTables(List<string> Connstr)
        {
            StringBuilder builder = new StringBuilder();
            // The LEFT JOIN keeps tables that have no attribute row; their attribute columns come
            // back null and are handled by the MaxSeat check below.
            builder.AppendFormat("SELECT {0}", Environment.NewLine);
            builder.AppendFormat("\t\t[Table].[TableID],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[TableName],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[IsInUse],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[IsClosed],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[MinSeat],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[MaxSeat],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ByWindow],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[Section]{0}", Environment.NewLine);
            builder.AppendFormat("FROM [dbo].[Table]{0}", Environment.NewLine);
            builder.AppendFormat("LEFT JOIN [Res].[TableAttribute]{0}", Environment.NewLine);
            builder.AppendFormat("ON [Table].[TableID]=[Res].[TableAttribute].[TableID]{0}", Environment.NewLine);
            builder.AppendFormat("WHERE [Table].[FlagBeDeleted] = '0' AND [Table].[CostCentreID]=3");
            String CmdText = builder.ToString();

            // Sources are tried in list order; a null connection or an empty result moves on to
            // the next source.
            foreach (String Conns in Connstr)
            {
                SqlConnection Conn = ConnectionPool.ConnectionPool.Get(Conns, "GetTableAssociation");
                if (Conn != null)
                {
                    Sql.Connection = Conn;
                    DataRow[] Rows = Sql.GetRows(CmdText);
                    if (Rows.Length > 0)
                    {
                        // The caches are cleared only once rows are in hand, so an empty source
                        // never wipes the data from an earlier load.
                        Data.Tables.Clear();
                        Data.Section.Clear();
                        // "ByWindow" is always the first Section entry, ahead of the real section
                        // names found in the rows.
                        Data.Section.Add("ByWindow");
                        foreach (DataRow Table in Rows)
                        {
                            TableAttribute TA = new TableAttribute();
                            TA.TableID = Convert.ToInt32(Table["TableID"]);
                            TA.Name = Convert.ToString(Table["TableName"]);
                            // Prefixing "0" turns a null or DBNull column into "0", so a table
                            // with no attribute row gets 0 seats instead of a conversion error; a
                            // value of 4 becomes "04" and still converts to 4.
                            TA.MinSeat = Convert.ToInt32("0" + Table["MinSeat"]);
                            TA.MaxSeat = Convert.ToInt32("0" + Table["MaxSeat"]);
                            // A table with MaxSeat 0, which includes every table without an
                            // attribute row, keeps default flags and no section, and its section
                            // is not added to Data.Section.
                            if (TA.MaxSeat > 0)
                            {
                                TA.IsInUse = Convert.ToBoolean(Table["IsInUse"]);
                                TA.IsClosed = Convert.ToBoolean(Table["IsClosed"]);
                                TA.ByWindow = Convert.ToBoolean(Table["ByWindow"]);
                                TA.Section = Convert.ToString(Table["Section"]);
                                // Each section name is added to Data.Section at most once, in the
                                // order it is first seen.
                                if (!Data.Section.Contains(TA.Section))
                                {
                                    Data.Section.Add(TA.Section);
                                }
                            }
                            // Every row is added to Data.Tables under its TableID, including the
                            // tables skipped by the MaxSeat check.
                            Data.Tables.Add(TA.TableID, TA);
                        }
                        return;
                    }
                }
            }
            
        }



        /// <summary>
        /// Replaces Data.AssociationTables with the links read from the first source that returns
        /// any; the IsBroken values loaded here are later set to true by GetReservation for
        /// reserved tables.
        /// </summary>
        public static void GetTableAssociation(List<string> Connstr)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("SELECT {0}", Environment.NewLine);
            builder.AppendFormat("\t\t[TableID],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[Association],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[IsBroken]{0}", Environment.NewLine);
            builder.AppendFormat("FROM [Res].[TableAssociation]{0}", Environment.NewLine);
            String CmdText = builder.ToString();			
			
			foreach(String Conns in Connstr)
			{
				SqlConnection Conn = ConnectionPool.ConnectionPool.Get(Conns, "GetTableAssociation");
				if(Conn!=null)
				{
					Sql.Connection = Conn;
					DataRow[] Rows = Sql.GetRows(CmdText);
					// Clearing happens only after rows are found, so an unreachable or empty
					// source leaves the previous list in place.
					if(Rows.Length>0)
					{
						Data.AssociationTables.Clear();
						foreach(DataRow Table in Rows)
						{
							TableAssociation TA = new TableAssociation();
							TA.TableID = Convert.ToInt32(Table["TableID"]);
							TA.Association = Convert.ToInt32(Table["Association"]);
							TA.IsBroken = Convert.ToBoolean(Table["IsBroken"]);
							Data.AssociationTables.Add(TA);
						}
						return;
					}
				}
			}
        }


        /// <summary>
        /// Returns every ReservationID from the first source that has at least one, or an empty
        /// list when no source does.
        /// </summary>
        public static List<long> GetAllReservationID(List<String> Connstr)
        {
            List<long> List = new List<long>();
            foreach (String Conns in Connstr)
            {
                SqlConnection Conn = ConnectionPool.ConnectionPool.Get(Conns, "GetTableAssociation");
                if (Conn != null)
                {
                    Sql.Connection = Conn;
                    Sql.CmdText = "SELECT [ReservationID] FROM [Res].[Reservation]";
                    // RowsList gives each row as a list of strings, so column 0 holds the ID as
                    // text and is parsed back to a long.
                    IList<IList<String>> Rows = Sql.RowsList();
                    if (Rows.Count > 0)
                    {
                        for (int i = 0; i < Rows.Count; i++)
                        {
                            List.Add(Convert.ToInt64(Rows[i][0]));
                        }
                        break;
                    }
                }              
            }

            return List;
        }
        /// <summary>
        /// Rebuilds Data.Reservations from the first source that has active reservations, and
        /// updates table links and customers to match.
        /// </summary>
        public static void GetReservation(List<String> Connstr)
        {

            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("SELECT {0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ReservationID],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[CustomerID],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[TableID],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ServerID],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[NumberOfPeople],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ByWindow],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[Section],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ReservationTime],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[Confirmation],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[IsConfirmation],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ConfirmationTime],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[Validation],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ValidationTime],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[Status],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[Way]{0}", Environment.NewLine);
            builder.AppendFormat("FROM [Res].[Reservation]{0}", Environment.NewLine);
            // With @now set to one hour before the current time, a reservation stays loaded until
            // an hour after its start; only rows with Status below 3 are read.
            builder.AppendFormat("Where [ReservationTime]>@now{0}", Environment.NewLine);
            builder.AppendFormat("AND [Status]<3{0}", Environment.NewLine);
            String CmdText = builder.ToString();

            foreach (String Conns in Connstr)
            {
                SqlConnection Conn = ConnectionPool.ConnectionPool.Get(Conns, "GetTableAssociation");
                if (Conn != null)
                {
                    Sql.Connection = Conn;
                    Sql.CmdText = CmdText;
                    // The cutoff is taken from the local clock of this machine each time the
                    // method runs.
                    Sql.Param("@now", DateTime.Now.AddHours(-1));
                    DataRow[] Rows = Sql.GetRows();
                    if (Rows.Length > 0)
                    {
                        // The reservation cache is cleared only after rows are in hand, so an
                        // empty source keeps the earlier reservations.
                        Data.Reservations.Clear();
                        foreach (DataRow data in Rows)
                        {
                            Model.Reservation res = new Model.Reservation();
                            res.ReservationID = Convert.ToInt64(data["ReservationID"]);
                            res.CustomerId = new Guid(Convert.ToString(data["CustomerID"]));
                            res.ServerId = Convert.ToInt32(data["ServerID"]);
                            res.NumberOfPeople = Convert.ToInt32(data["NumberOfPeople"]);
                            res.ByWindow = Convert.ToBoolean(data["ByWindow"]);
                            // Section and Confirmation are stored as delimited text and turned
                            // back into lists by Data.StringToList, the reverse of
                            // Data.ListToString used when saving.
                            res.Section = Data.StringToList(Convert.ToString(data["Section"]));
                            res.ReservationTime = Convert.ToDateTime(data["ReservationTime"]);
                            res.Confirmation = Data.StringToList(Convert.ToString(data["Confirmation"]));
                            res.ConfirmationTime = Convert.ToDateTime(data["ConfirmationTime"]);
                            res.IsConfirmation = Convert.ToBoolean(data["IsConfirmation"]);
                            res.Validation = Convert.ToInt32(data["Validation"]);
                            res.ValidationTime = Convert.ToDateTime(data["ValidationTime"]);
                            res.Status = Convert.ToInt32(data["Status"]);
                            res.Way = Convert.ToInt32(data["Way"]);
                            // TableID holds a comma-separated list because one reservation can
                            // span several tables; for "4,7," the split yields "4", "7" and "",
                            // and the empty piece is skipped below.
                            String[] TableID = Convert.ToString(data["TableID"]).Split(',');
                            foreach (String tableid in TableID)
                            {
                                if (tableid.Length > 0)
                                {
                                    int id = Convert.ToInt32(tableid);
                                    res.TableID.Add(id);
                                    // Every association whose TableID or Association equals a
                                    // reserved table is flagged as broken, so with tables 4 and 7
                                    // reserved a link between 4 and 9 is flagged as well.
                                    for (int i = 0; i < Data.AssociationTables.Count; i++)
                                    {
                                        if (Data.AssociationTables[i].TableID == id || Data.AssociationTables[i].Association == id)
                                            Data.AssociationTables[i].IsBroken = true;

                                    }
                                }

                            }
                            // Each reservation is added to Data.Reservations under its ID.
                            Data.Reservations.Add(res.ReservationID, res);
                            // Only customers already in Data.Customers get the back-link, so
                            // GetCustomer should run first for this link to be set; a customer
                            // with several reservations ends up pointing at the last one read.
                            if (Data.Customers.ContainsKey(res.CustomerId))
                                Data.Customers[res.CustomerId].ReservationID = res.ReservationID;
                        }
                        return;
                    }
                }
            }           
        }
        /// <summary>
        /// Returns all reservations of one customer as a DataTable, from any time and with any
        /// status.
        /// </summary>
        public static DataTable GetAllReservationByCustomerID(Guid CustomerID, List<String> Connstr)
        {
            
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("SELECT {0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ReservationID],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[CustomerID],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[TableID],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ServerID],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[NumberOfPeople],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ByWindow],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[Section],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ReservationTime],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[Confirmation],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[IsConfirmation],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ConfirmationTime],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[Validation],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ValidationTime],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[Status],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[Way]{0}", Environment.NewLine);
            builder.AppendFormat("FROM [Res].[Reservation]{0}", Environment.NewLine);
            builder.AppendFormat("Where [CustomerID]=@CustomerID{0}", Environment.NewLine);          
            String CmdText = builder.ToString();
            DataTable result = null;
            // The loop stops at the first source with rows. If none has rows, the caller gets the
            // last source's table, which may be empty, or null when no source gave a connection.
            foreach (String Conns in Connstr)
            {
                SqlConnection Conn = ConnectionPool.ConnectionPool.Get(Conns, "GetTableAssociation");
                if (Conn != null)
                {
                    Sql.Connection = Conn;
                    Sql.CmdText = CmdText;
                    Sql.Param("@CustomerID", CustomerID);
                    result = Sql.GetTable();
                    if (result != null && result.Rows.Count > 0)
                        break;
                }
            }
            return result;
        }
        /// <summary>
        /// Returns the ReservationID and TableID of every reservation whose Validation matches,
        /// each as a list of two strings.
        /// </summary>
        public static IList<IList<String>> GetAllReservationByValidation(int Validation, List<String> Connstr)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("SELECT {0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ReservationID],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[TableID]{0}", Environment.NewLine);       
            builder.AppendFormat("FROM [Res].[Reservation]{0}", Environment.NewLine);
            builder.AppendFormat("Where [Validation]=@Validation{0}", Environment.NewLine);         
            String CmdText = builder.ToString();
            IList<IList<String>> Dr = new List<IList<String>>();
            foreach (String Conns in Connstr)
            {
                SqlConnection Conn = ConnectionPool.ConnectionPool.Get(Conns, "GetTableAssociation");
                if (Conn != null)
                {
                    Sql.Connection = Conn;
                    Sql.CmdText = CmdText;
                    Sql.Param("@Validation", Validation);
                    // Dr is replaced by each source's result, so when no source has rows the last
                    // empty result is returned; an empty list comes back when no connection was
                    // obtained.
                    Dr = Sql.RowsList();
                    if (Dr.Count > 0)
                        break;
                }
            }
            return Dr;
        }
        /// <summary>
        /// Looks up settlements from the past seven days whose SalesOrderID starts with the given
        /// OrderID, returning ReceivedAmount and SalesOrderID as strings.
        /// </summary>
        public static IList<IList<String>> GetSettlement(String OrderID, List<String> Connstr)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("SELECT {0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ReceivedAmount],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[SalesOrderID]{0}", Environment.NewLine);    
            builder.AppendFormat("FROM [dbo].[Settlement]{0}", Environment.NewLine);
            builder.AppendFormat("Where [SettlementDateTime]>@now{0}", Environment.NewLine);
            builder.AppendFormat("And [SalesOrderID] LIKE @OrderID{0}", Environment.NewLine);        
            String CmdText = builder.ToString();
            IList<IList<String>> Dr = new List<IList<String>>();
            foreach (String Conns in Connstr)
            {
                SqlConnection Conn = ConnectionPool.ConnectionPool.Get(Conns, "GetTableAssociation");
                if (Conn != null)
                {
                    Sql.Connection = Conn;
                    Sql.CmdText = CmdText;
                    Sql.Param("@now", DateTime.Now.AddDays(-7));
                    // The trailing "%" makes this a prefix match, so "A12" finds "A12" and "A123".
                    // Any % or _ already inside OrderID also acts as a LIKE wildcard, and the
                    // parameter is sized to 50 characters.
                    Sql.Param("@OrderID", OrderID + "%", 50);
                    Dr = Sql.RowsList();
                    if (Dr.Count > 0)
                        break;
                }
            }
            return Dr;
        }
       
     

        /// <summary>
        /// Fills Data.Customers in two stages: the first 30 customers are loaded on the calling
        /// thread, and when that yields 30 or more a background thread loads the full list.
        /// </summary>
        public static void GetCustomer(List<String> Connstr)
        {
            
            Data.Customers.Clear();
            GetCustomerTop30(Connstr);
            // The count is taken after SetCusomers has dropped empty and duplicate IDs, so a
            // source returning 30 rows with one duplicate stays at 29 and the full load is not
            // started.
            if (Data.Customers.Count >= 30)
            {
                // The thread is not joined, so this method returns while the full load is still
                // running and Data.Customers is emptied and refilled in the background.
                Thread t = new Thread(new ParameterizedThreadStart(GetCustomers));
                t.Start(Connstr);
            }
        }


        /// <summary>
        /// Tries each source until one returns at least one customer from Customer.GetTop30, then
        /// copies the result into the cache.
        /// </summary>
        private static void GetCustomerTop30(List<String> Connstr)
        {
            

            Data.Customers.Clear();
            List<Customer> cust = new List<Customer>();
            foreach (String Conns in Connstr)
            {
                cust = new Customer().GetTop30(Conns);
                if (cust.Count > 0)
                    break;
            }           
            SetCusomers(cust);
        }

        /// <summary>
        /// Runs on the background thread started by GetCustomer, with the connection string list
        /// passed in as an object.
        /// </summary>
        private static void GetCustomers(object Connstrs)
        {
            List<Customer> cust = new List<Customer>();
            List<String> Conns = (List<String>)Connstrs;
            foreach (String Connstr in Conns)
            {
                cust = new Customer().GetAll(Connstr);
                if (cust.Count > 0)
                    break;
            }
            // The cache is cleared just before the full list is copied in, so until SetCusomers
            // finishes, readers see only the customers added so far.
            Data.Customers.Clear();
            SetCusomers(cust);
        }


        /// <summary>
        /// Copies each Customer into a Res_Customer in Data.Customers, skipping customers whose ID
        /// is the empty Guid and IDs that are already present.
        /// </summary>
        private static void SetCusomers(List<Customer> Customers)
        {
            for (int i = 0; i < Customers.Count; i++)
            {

                if (Customers[i].ID == default(Guid) || Data.Customers.ContainsKey(Customers[i].ID))
                    continue;
                else
                {
                    Res_Customer customer = new Res_Customer()
                    {
                        ID = Customers[i].ID,
                        CardNumber = Customers[i].CardNumber,
                        AddedByUserId = Customers[i].AddedByUserId,
                        AddressID = Customers[i].AddressID,
                        CreatedDatetime = Customers[i].CreatedDatetime,
                        DateAnniversay = Customers[i].DateAnniversay,
                        DateOfBirth = Customers[i].DateOfBirth,
                        EditedByUserId = Customers[i].EditedByUserId,
                        Email = Customers[i].Email,
                        Email2 = Customers[i].Email2,
                        FirstName = Customers[i].FirstName,
                        FlagIsActive = Customers[i].FlagIsActive,
                        FlagSynchronize = Customers[i].FlagSynchronize,
                        LastName = Customers[i].LastName,
                        Sex = Customers[i].Sex,
                        MembershipLevel = Customers[i].MembershipLevel,
                        Notes = Customers[i].Notes,
                        Phone = System.Text.RegularExpressions.Regex.Replace(Customers[i].Phone, " ", ""),
                        CustomerAddress = Customers[i].CustomerAddress,
                    };

                    // A missing address is replaced by a new empty CustomerAddress, so later code
                    // can read the address without a null check.
                    if (customer.CustomerAddress == null)
                    {
                        customer.CustomerAddress = new CustomerAddress();
                        if (customer.CustomerAddress == null)
                        {
                            customer.CustomerAddress = customer.CustomerAddress.NewCustomerAddress();
                        }
                    }

                    // Birth dates before the cutoff, such as an unset DateTime.MinValue, are
                    // replaced by the later fixed date on the next line.
                    if (customer.DateOfBirth < new DateTime(1900, 4, 20))
                        customer.DateOfBirth = new DateTime(1980, 4, 20);
                    // Anniversaries before the cutoff are set to the cutoff date itself, not to
                    // the later date used for birth dates.
                    if (customer.DateAnniversay < new DateTime(1900, 4, 20))
                        customer.DateAnniversay = new DateTime(1900, 4, 20);
                    // Any exception from Add is discarded, so one failed customer does not stop
                    // the rest of the copy.
                    if (!(Data.Customers.ContainsKey(customer.ID)))
                        try
                        {
                            Data.Customers.Add(customer.ID, customer);
                        }
                        catch
                        {
                        }
                }
            }

        }


        /// <summary>
        /// Reads name and value pairs from the first source that has settings and writes the
        /// recognised ones into Data.ReservationSetting.
        /// </summary>
        public static void GetReservationSetting(List<string> Connstr)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("SELECT {0}", Environment.NewLine);
            builder.AppendFormat("\t\t[Name],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[Value]{0}", Environment.NewLine);

            builder.AppendFormat("FROM [Res].[Settings]{0}", Environment.NewLine);
            String CmdText = builder.ToString();

            foreach (String Conns in Connstr)
            {
                SqlConnection Conn = ConnectionPool.ConnectionPool.Get(Conns, "GetTableAssociation");
                if (Conn != null)
                {
                    Sql.Connection = Conn;
                    DataRow[] Rows = Sql.GetRows(CmdText);
                    if (Rows.Length > 0)
                    {
                        foreach (DataRow Row in Rows)
                        {
                            // Names are matched in lowercase, so "DinningDuration" and
                            // "dinningduration" both match; unknown names are ignored, and
                            // settings missing from the table keep their current values.
                            switch (Convert.ToString(Row["Name"]).ToLower())
                            {
                                case "dinningduration":

                                    // The stored value is multiplied by 60, so a value of 90
                                    // becomes 5400 in DinningDuration.
                                    Data.ReservationSetting.DinningDuration = Convert.ToInt32(Row["Value"]) * 60;
                                    break;
                                case "approximation":

                                    Data.ReservationSetting.Approximation = Convert.ToInt32(Row["Value"]);
                                    break;
                                case "reservationexpiration":

                                    Data.ReservationSetting.ReservationExpiration = Convert.ToInt32(Row["Value"]);
                                    break;
                                case "status":

                                    Data.ReservationSetting.Satatus = Convert.ToInt32(Row["Value"]);
                                    break;
                                case "version":
                                    Data.ReservationSetting.Version = Data.ReservationSetting.getVersion(Convert.ToString(Row["Value"]));
                                    break;
                            }
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Resets Data.Confirmation to four fixed channel names; no database is read.
        /// </summary>
        public static void GetConfirmation()
        {
            Data.Confirmation.Clear();
            Data.Confirmation.Add("Email");
            Data.Confirmation.Add("Phone");
            Data.Confirmation.Add("SMS");
            Data.Confirmation.Add("Fax");            
        }
       
        /// <summary>
        /// Saves the current customer to the console terminal first, then starts one background
        /// save for each other source, then calls the no-argument Save.
        /// </summary>
        public static bool SaveCustomer(List<String> Connstr)
        {
            Data.CurrentCustomer.Save(ConnectionPool.ConnectionPool.ConsoleTerminalNumner);
            foreach (String connobj in Connstr)
            {
                // The console and local terminal entries are skipped here, because the console was
                // already saved above; no threaded save goes to the local entry.
                if (connobj != ConnectionPool.ConnectionPool.ConsoleTerminalNumner && connobj != ConnectionPool.ConnectionPool.LocalTerminalNumber)
                {
                    Thread save = new Thread(new ParameterizedThreadStart(savecustomer));
                    save.Start(connobj);
                }
                       
            }
           
            // Always returns true once the two direct saves are done. Background saves may still
            // be running, their failures only reach the error log, and exceptions from the two
            // direct Save calls go to the caller.
            Data.CurrentCustomer.Save();
            return true;
        }        
        /// <summary>
        /// Thread entry for SaveCustomer; the object argument must be a connection string. Failures
        /// are written to the error log so that they do not end the process.
        /// </summary>
        public static void savecustomer(Object TerminalNumber)
        {
            try
            {
                Data.CurrentCustomer.Save((String)TerminalNumber);
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "Reservation:savecustomer");
            }
        }
        /// <summary>
        /// Starts a background save to every source in the list, including the console and local
        /// entries, and then calls the no-argument Save on the calling thread.
        /// </summary>
        public static bool UpdateCustomer(List<String> Connstr)
        {
            foreach (String connobj in Connstr)
            {
                Thread save = new Thread(new ParameterizedThreadStart(updatecustomer));
                save.Start(connobj);
            }
            // Returns true without waiting for the threads, so it cannot report whether any
            // background update worked.
            Data.CurrentCustomer.Save();
            return true;
        }
        /// <summary>
        /// Thread entry for UpdateCustomer; like savecustomer it expects a string argument and logs
        /// exceptions instead of rethrowing them.
        /// </summary>
        private static void updatecustomer(Object connobj)
        {
            try
            {

                Data.CurrentCustomer.Save((String)connobj);
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "Reservation:updatecustomer");
            }
        }
      
        /// <summary>
        /// Asks each source in turn whether the reservation exists and returns true at the first
        /// match.
        /// </summary>
        public static bool CheckReservation(Int64 ReservationID, List<String> Connstr)
        {
            foreach (String Conns in Connstr)
            {
                SqlConnection Conn = ConnectionPool.ConnectionPool.Get(Conns, "GetTableAssociation");
                if (Conn != null)
                {
                    Sql.Connection = Conn;
                    Sql.CmdText = "Select [ReservationID] From [Res].[Reservation] WHERE  [ReservationID]=@ReservationID";
                    Sql.Param("@ReservationID", ReservationID);
                    String Value = Sql.GetValue();
                    // The answer counts as found only when the text from GetValue is longer than
                    // ten characters; otherwise the next source is tried, and false is returned
                    // after the last one.
                    if (Value.Length > 10)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Inserts Data.CurrentReservation into every source that gives a connection and returns
        /// true if at least one insert touched a row.
        /// </summary>
        public static bool SaveReservation(List<String> Connstr)
        {
            // The reservation is first linked to the current customer, so this overwrites any
            // CustomerId already set on it.
            Data.CurrentReservation.CustomerId = Data.CurrentCustomer.ID;
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("INSERT INTO [Res].[Reservation]{0}", Environment.NewLine);
            // ConfirmationTime and ValidationTime are not in the column list, so new rows get
            // whatever the table supplies for them.
            builder.AppendFormat("      ([ReservationId],[CustomerId],[ServerID],[TableID],[NumberOfPeople],[Status],[Way],[ReservationTime],[ByWindow],[Section],[Confirmation],[IsConfirmation],[Validation]){0}", Environment.NewLine);
            builder.AppendFormat("VALUES{0}", Environment.NewLine);
            builder.AppendFormat("      (@ReservationId,@CustomerId,@ServerID,@TableID,@NumberOfPeople,@Status,@Way,@ReservationTime,@ByWindow,@Section,@Confirmation,@IsConfirmation,@Validation){0}", Environment.NewLine);
            string CmdText = builder.ToString();
            int Result = 0;
            foreach (String Conns in Connstr)
            {
                SqlConnection Conn = ConnectionPool.ConnectionPool.Get(Conns, "GetTableAssociation");
                if (Conn != null)
                {
                    Sql.Connection = Conn;
                    Sql.CmdText = CmdText;
                    Sql.Param("@ReservationId", Data.CurrentReservation.ReservationID);
                    Sql.Param("@CustomerId", Data.CurrentReservation.CustomerId);
                    Sql.Param("@ServerID", Data.CurrentReservation.ServerId);
                    // List fields are stored as text through Data.ListToString, with each
                    // parameter sized to 32 characters.
                    Sql.Param("@TableID", Data.ListToString(Data.CurrentReservation.TableID), 32);
                    Sql.Param("@NumberOfPeople", Data.CurrentReservation.NumberOfPeople);
                    Sql.Param("@Status", Data.CurrentReservation.Status);
                    Sql.Param("@Way", Data.CurrentReservation.Way);
                    Sql.Param("@ReservationTime", Data.CurrentReservation.ReservationTime);
                    Sql.Param("@ByWindow", Data.CurrentReservation.ByWindow);
                    Sql.Param("@Section", Data.ListToString(Data.CurrentReservation.Section), 32);
                    Sql.Param("@Confirmation", Data.ListToString(Data.CurrentReservation.Confirmation), 32);
                    Sql.Param("@IsConfirmation", Data.CurrentReservation.IsConfirmation);
                    Sql.Param("@Validation", Data.CurrentReservation.Validation);
                    // Row counts from all sources are added up, so one successful source is enough
                    // for a true result.
                    Result += Sql.Execute();
                }
            }
            return Result > 0;
        }
        /// <summary>
        /// Updates the current reservation in every source; a source where no row matches gets the
        /// reservation inserted through SaveReservation instead.
        /// </summary>
        public static bool UpdateReservation(List<String> Connstr)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("UPDATE [Res].[Reservation]{0}", Environment.NewLine);
            builder.AppendFormat("SET [TableID]=@TableID,[NumberOfPeople]=@NumberOfPeople,[ReservationTime]=@ReservationTime,[ByWindow]=@ByWindow,[Section]=@Section,[Confirmation]=@Confirmation{0}", Environment.NewLine);
            builder.AppendFormat(" ,  [IsConfirmation]=@IsConfirmation{0}", Environment.NewLine);
            builder.AppendFormat(" ,  [Validation]=@Validation{0}", Environment.NewLine);
            builder.AppendFormat(" ,  [ValidationTime]=@ValidationTime{0}", Environment.NewLine);
            builder.AppendFormat(" ,  [Status]=@Status{0}", Environment.NewLine);
            builder.AppendFormat("WHERE{0}", Environment.NewLine);
            builder.AppendFormat("      [ReservationID]=@ReservationID{0}", Environment.NewLine);
            string CmdText = builder.ToString();
            int Result = 0;
            foreach (String Conns in Connstr)
            {
                SqlConnection Conn = ConnectionPool.ConnectionPool.Get(Conns, "GetTableAssociation");
                if (Conn != null)
                {
                    Sql.Connection = Conn;
                    // CmdText is set again on each pass because the SaveReservation call below
                    // puts its INSERT text into the shared Sql object.
                    Sql.CmdText = CmdText;
                    Sql.Param("@TableID", Data.ListToString(Data.CurrentReservation.TableID), 32);
                    Sql.Param("@NumberOfPeople", Data.CurrentReservation.NumberOfPeople);
                    Sql.Param("@ReservationTime", Data.CurrentReservation.ReservationTime);
                    Sql.Param("@ByWindow", Data.CurrentReservation.ByWindow);
                    Sql.Param("@Section", Data.ListToString(Data.CurrentReservation.Section), 32);
                    Sql.Param("@Confirmation", Data.ListToString(Data.CurrentReservation.Confirmation), 32);
                    // The UPDATE text has no @ConfirmationTime placeholder, so this value does not
                    // change the stored ConfirmationTime.
                    Sql.Param("@ConfirmationTime",DateTime.Now);
                    Sql.Param("@IsConfirmation", Data.CurrentReservation.IsConfirmation);
                    Sql.Param("@Validation", Data.CurrentReservation.Validation);
                    Sql.Param("@ValidationTime", DateTime.Now);
                    Sql.Param("@Status", Data.CurrentReservation.Status);
                    Sql.Param("@ReservationID", Data.CurrentReservation.ReservationID);
                    // Execute returns the affected row count; 0 means this source has no row with
                    // the ReservationID.
                    int Rowns = Sql.Execute();
                    if (Rowns > 0)
                    {
                        Result += Rowns;
                    }
                    else
                    {
                        // Passing a one-item list limits the insert to the current source; a
                        // successful insert counts as one row, and SaveReservation also copies the
                        // current customer's ID into the reservation.
                        if (SaveReservation(new List<String> { Conns }))
                            Result += 1;
                    }
                }
            }

            // True when at least one source was updated or received an insert.
            return Result > 0;
        }
        /// <summary>
        /// Ignores its argument and always returns 0.
        /// </summary>
        public static int CheckDataBase(List<string> Connstr)
        {
            return 0;
        }
    }
}
