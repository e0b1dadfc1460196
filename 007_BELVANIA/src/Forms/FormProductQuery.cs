namespace BELVANIA.Forms
{
    /// <summary>
    /// Product sales detail of the report panel: the query screen of FormReportQuery over
    /// Report\ProductSales.rdlc.
    /// </summary>
    public class FormProductQuery : FormReportQuery
    {
        public FormProductQuery()
            : base("ProductSales.rdlc", Language.Get("ProductSalesDetail", "Product Sales"))
        {
        }
    }
}
