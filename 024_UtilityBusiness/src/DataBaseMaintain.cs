/*
 * Supplies two helpers for database connection setup. One fills a combo box with a fixed list of
 * client labels paired with host names, led by a "None" entry whose value is -1. The other derives
 * server name and address strings on a shared TableSystemConstants instance from its IP, server
 * and instance fields, writing only _DBServerName and _ServerIPAddress.
 */
using System.Data;
using System.Windows.Forms;

using Utility.Entity;

namespace Utility.Business
{
    public class DataBaseMaintain
    {
        public DataBaseMaintain() { }



        /// <summary>
        /// Rows are added in order, so list order equals insertion order: ClientData is the shown
        /// text and IPDNS the value. The table is also returned so the caller can look rows up by
        /// value.
        /// </summary>
        public static DataTable _VELLENOClientIPComboBox(TableSystemConstants _systemConstants, ComboBox _comboBox)
        {
            DataTable _mssqlIpDnsTable = new DataTable();

            _mssqlIpDnsTable.Columns.Add("ClientData", typeof(string));
            _mssqlIpDnsTable.Columns.Add("IPDNS", typeof(string));

            DataRow _dataTableRow = _mssqlIpDnsTable.NewRow();
            _dataTableRow["ClientData"] = "None";
            _dataTableRow["IPDNS"] = "-1";
            _mssqlIpDnsTable.Rows.Add(_dataTableRow);

            _dataTableRow = _mssqlIpDnsTable.NewRow();
            _dataTableRow["ClientData"] = "Client One       Contact A (555)010-0001";
            _dataTableRow["IPDNS"] = "client1.example";
            _mssqlIpDnsTable.Rows.Add(_dataTableRow);

            _dataTableRow = _mssqlIpDnsTable.NewRow();
            _dataTableRow["ClientData"] = "Client Two       Contact B:  555-010-0002";
            _dataTableRow["IPDNS"] = "client2.example";
            _mssqlIpDnsTable.Rows.Add(_dataTableRow);

            _dataTableRow = _mssqlIpDnsTable.NewRow();
            _dataTableRow["ClientData"] = "Client Three     Contact C:  555-010-0003 ";
            _dataTableRow["IPDNS"] = "client3.example";
            _mssqlIpDnsTable.Rows.Add(_dataTableRow);

            _dataTableRow = _mssqlIpDnsTable.NewRow();
            _dataTableRow["ClientData"] = "Client Four             Contact D: 555-010-0004";
            _dataTableRow["IPDNS"] = "client4.example";
            _mssqlIpDnsTable.Rows.Add(_dataTableRow);

            _dataTableRow = _mssqlIpDnsTable.NewRow();
            _dataTableRow["ClientData"] = "Client Five                     555-010-0005";
            _dataTableRow["IPDNS"] = "client5.example";
            _mssqlIpDnsTable.Rows.Add(_dataTableRow);

            _dataTableRow = _mssqlIpDnsTable.NewRow();
            _dataTableRow["ClientData"] = "Client Six                      555-010-0006";
            _dataTableRow["IPDNS"] = "client5.example";
            _mssqlIpDnsTable.Rows.Add(_dataTableRow);

            _dataTableRow = _mssqlIpDnsTable.NewRow();
            _dataTableRow["ClientData"] = "Client Seven         Contact E: 555-010-0007 ";
            _dataTableRow["IPDNS"] = "client7.example";
            _mssqlIpDnsTable.Rows.Add(_dataTableRow);

            DataTableSetWinComboBox._SetComboBoxInWindows(_comboBox, _mssqlIpDnsTable, "ClientData", "IPDNS");
            // The guard avoids setting SelectedIndex 0 on an empty list, which would throw
            // ArgumentOutOfRangeException.
            if (_comboBox.Items.Count > 0) _comboBox.SelectedIndex = 0;

            return _mssqlIpDnsTable;
        }

        public static void _SetFullDBServerNameIPAddress(TableSystemConstants _systemConstants)
        {

            if (_systemConstants._IPAddress.Length == 0)
            {
                if (_systemConstants._DBInstanceName.Length == 0)
                {
                    _systemConstants._DBServerName = _systemConstants._ServerName;
                }
                else
                {
                    _systemConstants._DBServerName = _systemConstants._ServerName + "\\" + _systemConstants._DBInstanceName;
                }
            }
            else
            {
                if (_systemConstants._ServerName.Length == 0)
                {
                    if (_systemConstants._DBInstanceName.Length == 0)
                    {
                        _systemConstants._ServerIPAddress = _systemConstants._IPAddress;
                    }
                    else
                    {
                        _systemConstants._ServerIPAddress = _systemConstants._IPAddress + "\\" + _systemConstants._DBInstanceName;
                    }
                }
                else
                {
                    _systemConstants._DBServerName = _systemConstants._ServerName;
                    _systemConstants._ServerIPAddress = _systemConstants._IPAddress;
                }

                // Each IP branch ends here, appending the port in "address, port" form; the no-IP
                // branch adds no port.
                _systemConstants._ServerIPAddress = _systemConstants._ServerIPAddress + ", 1433";
            }
        }

    }
}
