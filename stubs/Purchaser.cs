// Stand-in for the maker's billing wrapper (Purchaser): in-app purchases. Not a store: it answers
// unpaid and grants nothing. Only a test's own call sets answersPaid; then the purchase succeeds.
public class Purchaser : ServiceStandIn<Purchaser>
{
    /// <summary>False unless a test sets it.</summary>
    public bool answersPaid;

    public void BuyProductID(int index)
    {
        string id = AdsManager.Instance.productIds[index].id;
        if (!answersPaid) { Say("[billing] " + id + " was not paid: nothing granted"); return; }
        Say("[billing] " + id + " paid");
        AdsManager.Instance.PurchaseSuccess(id);
    }
}
