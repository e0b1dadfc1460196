/*
 * Declares an internal Report class whose only member is an empty constructor.
 */
namespace IMS.InventoryData.Report
{
    class Report
    {
        public Report()
        {

        }
    }
}
