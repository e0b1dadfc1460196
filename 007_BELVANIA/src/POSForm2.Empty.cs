namespace BELVANIA
{
    public partial class POSForm2 : System.Windows.Forms.Form
    {
    }
}
