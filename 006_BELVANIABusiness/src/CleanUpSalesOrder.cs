/*
 * Declares an empty business class whose only member is a parameterless constructor.
 */
using BELVANIA.Data;
using BELVANIA.ConnectionPool;
using System.Data.SqlClient;
namespace BELVANIA.Business
{
    public class CleanUpSalesOrder
    {
        public CleanUpSalesOrder()
        {
        }
    }
}
