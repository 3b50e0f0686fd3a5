/// <summary>
/// Callback pair that reports whether a payment succeeded or failed.
/// </summary>
public interface IPaymentCallback
{
    void SuccessPay();

    void FailPay();
}
