namespace BELVANIA.Forms
{
    /// <summary>What frmCustomerDetail is opened for: a new customer, editing one, or only viewing one.</summary>
    public enum CustomerFormMode
    {
        NewCustomer,
        EditCustomer,
        ViewCustomer
    }
}
