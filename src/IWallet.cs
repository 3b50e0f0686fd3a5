/// <summary>
/// Integer balance contract that can read the balance or add an amount to it.
/// </summary>
public interface IWallet
{
    int GetBalance();

    void AddBalance(int amount);
}
