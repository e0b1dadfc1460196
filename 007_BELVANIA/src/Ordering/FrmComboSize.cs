namespace BELVANIA.Forms
{
    /// <summary>
    /// How many of one item a combo group takes: starts at the count already chosen and takes 0 up to the
    /// group's remaining maximum; Number after OK.
    /// </summary>
    public class FrmComboSize : FrmPartySize
    {
        public FrmComboSize(string productName, int maximum, int count)
            : base(productName, string.Format("{0} (0 - {1})", Language.Get("Quantity", "数量"), maximum), count)
        {
            Minimum = 0;
            Maximum = maximum;
        }

        protected override void Accept(int number)
        {
        }
    }
}
