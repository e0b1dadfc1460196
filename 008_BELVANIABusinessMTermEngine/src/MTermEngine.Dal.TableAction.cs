/*
 * Fixed numeric action and event codes; casting gives the listed number, e.g.
 * (int)TableEvent.FailtoSynchItemRecord is 2.
 */
namespace BELVANIA.Business.MTermEngine
{
    public enum TableAction:int
    {
	    DoNothing=1,
	    RetryWhenTheCalleeIsOnline=2,
        RetryIn5Minutes=3
    }
    public enum TableEvent:int
    {
        FailtoUpdateTableStatus=1,
        FailtoSynchItemRecord=2,
        FailtoSynchCheckoutInfo=3,
        FailtoReadOrderDetailsfromIM=4,
        FailtoReadOrderDetailsfromIC=5
    }
}
