/*
 * A static gate that charges costs against one shared IWallet and reports the outcome to an
 * IPaymentCallback. Every Activate method stores the given wallet and opens the gate; every
 * Deactivate method stores the given wallet but closes it, so whichever such call ran last decides
 * the state for the whole process. Every TryPay method runs the same check: while closed it logs
 * its own message and returns without touching the wallet or calling back; while open it debits
 * the cost and calls SuccessPay if the balance covers it, otherwise it calls FailPay.
 */
using System;

public class PaymentGate
{
    /// <summary>
    /// The one wallet shared by every caller; only the TryPay methods read it, and it stays null
    /// until an Activate or Deactivate call sets it.
    /// </summary>
    static IWallet _wallet;
    /// <summary>
    /// False by default, so any TryPay call made before an Activate call only logs. A Deactivate
    /// call sets it false again while still replacing the wallet.
    /// </summary>
    static Boolean _isInitialized;

    /// <summary>
    /// One of several interchangeable openers; calling any of them replaces whatever wallet an
    /// earlier call stored.
    /// </summary>
    public static void ActivateUser(IWallet wallet)
    {
        _isInitialized = true;
        _wallet = wallet;
    }

    /// <summary>
    /// Example: with a balance of 500, a cost of 500 passes the &gt;= check, the wallet gets
    /// AddBalance(-500) and ends at 0, then SuccessPay runs; a cost of 501 leaves the balance at
    /// 500 and calls FailPay. The debit happens before the callback, so SuccessPay already sees the
    /// reduced balance.
    /// </summary>
    public static void TryPayGroup(Int32 cost, IPaymentCallback callback)
    {
        if (!_isInitialized)
        {
            UnityEngine.Debug.LogError("groupMessage");
            // Returning here means the callback gets neither SuccessPay nor FailPay, so a caller
            // waiting on one of them hears nothing.
            return;
        }

        // A cost of 0 succeeds whenever the balance is at least 0; a negative cost such as -100
        // passes for any balance of -100 or more, and AddBalance(100) then raises the balance.
        if (_wallet.GetBalance() >= cost)
        {
            _wallet.AddBalance(-cost);
            callback.SuccessPay();
        }
        else
        {
            callback.FailPay();
        }
    }

    /// <summary>
    /// Identical to ActivateUser; any opener may follow any closer.
    /// </summary>
    public static void ActivateWallet(IWallet wallet)
    {
        _isInitialized = true;
        _wallet = wallet;
    }

    /// <summary>
    /// Same check, debit and callback as TryPayGroup; only the logged text differs.
    /// </summary>
    public static void TryPayById(Int32 cost, IPaymentCallback callback)
    {
        if (!_isInitialized)
        {
            UnityEngine.Debug.LogError("Id");
            return;
        }

        if (_wallet.GetBalance() >= cost)
        {
            _wallet.AddBalance(-cost);
            callback.SuccessPay();
        }
        else
        {
            callback.FailPay();
        }
    }

    /// <summary>
    /// Opens the gate with this wallet, exactly like the other openers.
    /// </summary>
    public static void ActivateBank(IWallet wallet)
    {
        _isInitialized = true;
        _wallet = wallet;
    }

    /// <summary>
    /// Same flow as TryPayGroup, including the silent return while closed.
    /// </summary>
    public static void TryPayItem(Int32 cost, IPaymentCallback callback)
    {
        if (!_isInitialized)
        {
            UnityEngine.Debug.LogError("i");
            return;
        }

        if (_wallet.GetBalance() >= cost)
        {
            _wallet.AddBalance(-cost);
            callback.SuccessPay();
        }
        else
        {
            callback.FailPay();
        }
    }

    /// <summary>
    /// Closes the gate but still replaces the stored wallet with the argument, so an Activate call,
    /// which supplies its own wallet, is needed before payments resume.
    /// </summary>
    public static void DeactivateUser(IWallet wallet)
    {
        _isInitialized = false;
        _wallet = wallet;
    }

    /// <summary>
    /// Closer with the same effect as DeactivateUser.
    /// </summary>
    public static void DeactivateWallet(IWallet wallet)
    {
        _isInitialized = false;
        _wallet = wallet;
    }

    /// <summary>
    /// Same check-and-debit as TryPayGroup.
    /// </summary>
    public static void TryPayPrimary(Int32 cost, IPaymentCallback callback)
    {
        if (!_isInitialized)
        {
            UnityEngine.Debug.LogError("x");
            return;
        }

        if (_wallet.GetBalance() >= cost)
        {
            _wallet.AddBalance(-cost);
            callback.SuccessPay();
        }
        else
        {
            callback.FailPay();
        }
    }

    /// <summary>
    /// Opener like ActivateUser; the wallet passed here becomes the one every TryPay method
    /// charges.
    /// </summary>
    public static void ActivateAccount(IWallet wallet)
    {
        _isInitialized = true;
        _wallet = wallet;
    }

    /// <summary>
    /// Closer; after it, every TryPay method only logs until some opener runs.
    /// </summary>
    public static void DeactivateAccount(IWallet wallet)
    {
        _isInitialized = false;
        _wallet = wallet;
    }

    /// <summary>
    /// Same flow as TryPayGroup; the message logged while closed is a newline only.
    /// </summary>
    public static void TryPayNewline(Int32 cost, IPaymentCallback callback)
    {
        if (!_isInitialized)
        {
            UnityEngine.Debug.LogError("\n");
            return;
        }

        if (_wallet.GetBalance() >= cost)
        {
            _wallet.AddBalance(-cost);
            callback.SuccessPay();
        }
        else
        {
            callback.FailPay();
        }
    }

    /// <summary>
    /// The variant GameView calls for locked games: on success the tile unlocks itself and
    /// broadcasts its id, and on failure it only logs.
    /// </summary>
    public static void TryPaySync(Int32 cost, IPaymentCallback callback)
    {
        if (!_isInitialized)
        {
            UnityEngine.Debug.LogError("[SyncManager] Not initialization");
            return;
        }

        // Debit before callback, as in TryPayGroup, so the tile's SuccessPay runs after the coins
        // are already gone and ChangeCoinsEvent has been dispatched by the wallet.
        if (_wallet.GetBalance() >= cost)
        {
            _wallet.AddBalance(-cost);
            callback.SuccessPay();
        }
        else
        {
            callback.FailPay();
        }
    }

    /// <summary>
    /// Closer; same effect as the other Deactivate methods.
    /// </summary>
    public static void DeactivateBank(IWallet wallet)
    {
        _isInitialized = false;
        _wallet = wallet;
    }

    /// <summary>
    /// Same check, debit and callback as the other payment variants.
    /// </summary>
    public static void TryPayBrace(Int32 cost, IPaymentCallback callback)
    {
        if (!_isInitialized)
        {
            UnityEngine.Debug.LogError("{");
            return;
        }

        if (_wallet.GetBalance() >= cost)
        {
            _wallet.AddBalance(-cost);
            callback.SuccessPay();
        }
        else
        {
            callback.FailPay();
        }
    }

    /// <summary>
    /// Same flow as TryPayGroup despite its logged text; no verification step runs here.
    /// </summary>
    public static void TryPayCustomVerifier(Int32 cost, IPaymentCallback callback)
    {
        if (!_isInitialized)
        {
            UnityEngine.Debug.LogError("Using custom method verifier delegate.");
            return;
        }

        if (_wallet.GetBalance() >= cost)
        {
            _wallet.AddBalance(-cost);
            callback.SuccessPay();
        }
        else
        {
            callback.FailPay();
        }
    }

    /// <summary>
    /// Closer like DeactivateUser.
    /// </summary>
    public static void DeactivateLedger(IWallet wallet)
    {
        _isInitialized = false;
        _wallet = wallet;
    }

    /// <summary>
    /// Opener like ActivateUser.
    /// </summary>
    public static void ActivateLedger(IWallet wallet)
    {
        _isInitialized = true;
        _wallet = wallet;
    }

    /// <summary>
    /// Same check-and-debit as TryPayGroup.
    /// </summary>
    public static void TryPaySourceModule(Int32 cost, IPaymentCallback callback)
    {
        if (!_isInitialized)
        {
            UnityEngine.Debug.LogError("sourceModule");
            return;
        }

        if (_wallet.GetBalance() >= cost)
        {
            _wallet.AddBalance(-cost);
            callback.SuccessPay();
        }
        else
        {
            callback.FailPay();
        }
    }

    /// <summary>
    /// Opener; replaces the stored wallet and opens the gate.
    /// </summary>
    public static void ActivateSession(IWallet wallet)
    {
        _isInitialized = true;
        _wallet = wallet;
    }

    /// <summary>
    /// Same flow as TryPayGroup; the logged string is only a message.
    /// </summary>
    public static void TryPayQuery(Int32 cost, IPaymentCallback callback)
    {
        if (!_isInitialized)
        {
            UnityEngine.Debug.LogError("?p=");
            return;
        }

        if (_wallet.GetBalance() >= cost)
        {
            _wallet.AddBalance(-cost);
            callback.SuccessPay();
        }
        else
        {
            callback.FailPay();
        }
    }

    /// <summary>
    /// Same check, debit and callback as TryPayGroup.
    /// </summary>
    public static void TryPayLobby(Int32 cost, IPaymentCallback callback)
    {
        if (!_isInitialized)
        {
            UnityEngine.Debug.LogError("lobbi_main");
            return;
        }

        if (_wallet.GetBalance() >= cost)
        {
            _wallet.AddBalance(-cost);
            callback.SuccessPay();
        }
        else
        {
            callback.FailPay();
        }
    }

    /// <summary>
    /// Opener with the same effect as ActivateUser.
    /// </summary>
    public static void ActivateProfile(IWallet wallet)
    {
        _isInitialized = true;
        _wallet = wallet;
    }

    /// <summary>
    /// Same flow as TryPayGroup.
    /// </summary>
    public static void TryPayPercent(Int32 cost, IPaymentCallback callback)
    {
        if (!_isInitialized)
        {
            UnityEngine.Debug.LogError("%");
            return;
        }

        if (_wallet.GetBalance() >= cost)
        {
            _wallet.AddBalance(-cost);
            callback.SuccessPay();
        }
        else
        {
            callback.FailPay();
        }
    }

    /// <summary>
    /// Opener like ActivateUser.
    /// </summary>
    public static void ActivateCart(IWallet wallet)
    {
        _isInitialized = true;
        _wallet = wallet;
    }

    /// <summary>
    /// Same flow as TryPayNewline, logging the same newline text while closed.
    /// </summary>
    public static void TryPayLineBreak(Int32 cost, IPaymentCallback callback)
    {
        if (!_isInitialized)
        {
            UnityEngine.Debug.LogError("\n");
            return;
        }

        if (_wallet.GetBalance() >= cost)
        {
            _wallet.AddBalance(-cost);
            callback.SuccessPay();
        }
        else
        {
            callback.FailPay();
        }
    }

    /// <summary>
    /// Opener like ActivateUser.
    /// </summary>
    public static void ActivateCheckout(IWallet wallet)
    {
        _isInitialized = true;
        _wallet = wallet;
    }

    /// <summary>
    /// Same check-and-debit as TryPayGroup.
    /// </summary>
    public static void TryPayLoading(Int32 cost, IPaymentCallback callback)
    {
        if (!_isInitialized)
        {
            UnityEngine.Debug.LogError("Loading ");
            return;
        }

        if (_wallet.GetBalance() >= cost)
        {
            _wallet.AddBalance(-cost);
            callback.SuccessPay();
        }
        else
        {
            callback.FailPay();
        }
    }

    /// <summary>
    /// Closer; pairs with no particular opener, so any opener reopens the gate afterwards.
    /// </summary>
    public static void DeactivateCheckout(IWallet wallet)
    {
        _isInitialized = false;
        _wallet = wallet;
    }

    /// <summary>
    /// Same flow as TryPayGroup; nothing here reads an install date.
    /// </summary>
    public static void TryPayInstallDate(Int32 cost, IPaymentCallback callback)
    {
        if (!_isInitialized)
        {
            UnityEngine.Debug.LogError("InstallDate");
            return;
        }

        if (_wallet.GetBalance() >= cost)
        {
            _wallet.AddBalance(-cost);
            callback.SuccessPay();
        }
        else
        {
            callback.FailPay();
        }
    }

    /// <summary>
    /// Same flow as TryPayGroup; the logged text is fixed and contains no id.
    /// </summary>
    public static void TryPayUserId(Int32 cost, IPaymentCallback callback)
    {
        if (!_isInitialized)
        {
            UnityEngine.Debug.LogError("UserID:\n");
            return;
        }

        if (_wallet.GetBalance() >= cost)
        {
            _wallet.AddBalance(-cost);
            callback.SuccessPay();
        }
        else
        {
            callback.FailPay();
        }
    }


    /// <summary>
    /// Same check, debit and callback as TryPayGroup.
    /// </summary>
    public static void TryPaySocial(Int32 cost, IPaymentCallback callback)
    {
        if (!_isInitialized)
        {
            UnityEngine.Debug.LogError("social");
            return;
        }

        if (_wallet.GetBalance() >= cost)
        {
            _wallet.AddBalance(-cost);
            callback.SuccessPay();
        }
        else
        {
            callback.FailPay();
        }
    }

    /// <summary>
    /// Same flow as TryPayGroup; no JSON is handled here.
    /// </summary>
    public static void TryPayDictionary(Int32 cost, IPaymentCallback callback)
    {
        if (!_isInitialized)
        {
            UnityEngine.Debug.LogError("Tried to turn non-Object JSONObject into a dictionary");
            return;
        }

        if (_wallet.GetBalance() >= cost)
        {
            _wallet.AddBalance(-cost);
            callback.SuccessPay();
        }
        else
        {
            callback.FailPay();
        }
    }

    /// <summary>
    /// Same flow as TryPayGroup.
    /// </summary>
    public static void TryPayLoginCount(Int32 cost, IPaymentCallback callback)
    {
        if (!_isInitialized)
        {
            UnityEngine.Debug.LogError("CountLoginThisDay");
            return;
        }

        if (_wallet.GetBalance() >= cost)
        {
            _wallet.AddBalance(-cost);
            callback.SuccessPay();
        }
        else
        {
            callback.FailPay();
        }
    }

    /// <summary>
    /// Opener like ActivateUser.
    /// </summary>
    public static void ActivateCoins(IWallet wallet)
    {
        _isInitialized = true;
        _wallet = wallet;
    }

    /// <summary>
    /// Same check-and-debit as TryPayGroup.
    /// </summary>
    public static void TryPayOpen(Int32 cost, IPaymentCallback callback)
    {
        if (!_isInitialized)
        {
            UnityEngine.Debug.LogError("Open");
            return;
        }

        if (_wallet.GetBalance() >= cost)
        {
            _wallet.AddBalance(-cost);
            callback.SuccessPay();
        }
        else
        {
            callback.FailPay();
        }
    }

    /// <summary>
    /// Opener like ActivateUser.
    /// </summary>
    public static void ActivateBalance(IWallet wallet)
    {
        _isInitialized = true;
        _wallet = wallet;
    }

    /// <summary>
    /// Closer like DeactivateUser.
    /// </summary>
    public static void DeactivateCoins(IWallet wallet)
    {
        _isInitialized = false;
        _wallet = wallet;
    }

    /// <summary>
    /// Opener like ActivateUser.
    /// </summary>
    public static void ActivateRewards(IWallet wallet)
    {
        _isInitialized = true;
        _wallet = wallet;
    }

    /// <summary>
    /// Same flow as TryPayGroup.
    /// </summary>
    public static void TryPayJsResult(Int32 cost, IPaymentCallback callback)
    {
        if (!_isInitialized)
        {
            UnityEngine.Debug.LogError("js result: ");
            return;
        }

        if (_wallet.GetBalance() >= cost)
        {
            _wallet.AddBalance(-cost);
            callback.SuccessPay();
        }
        else
        {
            callback.FailPay();
        }
    }

    /// <summary>
    /// Same flow as TryPayGroup; only the logged text differs.
    /// </summary>
    public static void TryPayMetricaKey(Int32 cost, IPaymentCallback callback)
    {
        if (!_isInitialized)
        {
            UnityEngine.Debug.LogError("com.yandex.metrica.YandexMetrica");
            return;
        }

        if (_wallet.GetBalance() >= cost)
        {
            _wallet.AddBalance(-cost);
            callback.SuccessPay();
        }
        else
        {
            callback.FailPay();
        }
    }

    /// <summary>
    /// Opener like ActivateUser.
    /// </summary>
    public static void ActivateOffers(IWallet wallet)
    {
        _isInitialized = true;
        _wallet = wallet;
    }

    /// <summary>
    /// Same flow as TryPayGroup; the logged text has no effect on the payment.
    /// </summary>
    public static void TryPayLocationTracking(Int32 cost, IPaymentCallback callback)
    {
        if (!_isInitialized)
        {
            UnityEngine.Debug.LogError("setTrackLocationEnabled");
            return;
        }

        if (_wallet.GetBalance() >= cost)
        {
            _wallet.AddBalance(-cost);
            callback.SuccessPay();
        }
        else
        {
            callback.FailPay();
        }
    }

    /// <summary>
    /// Opener like ActivateUser.
    /// </summary>
    public static void ActivateSubscription(IWallet wallet)
    {
        _isInitialized = true;
        _wallet = wallet;
    }

    /// <summary>
    /// Closer like DeactivateUser.
    /// </summary>
    public static void DeactivateSubscription(IWallet wallet)
    {
        _isInitialized = false;
        _wallet = wallet;
    }

    /// <summary>
    /// Same flow as TryPayLoginCount, logging the same text while closed.
    /// </summary>
    public static void TryPayLoginDay(Int32 cost, IPaymentCallback callback)
    {
        if (!_isInitialized)
        {
            UnityEngine.Debug.LogError("CountLoginThisDay");
            return;
        }

        if (_wallet.GetBalance() >= cost)
        {
            _wallet.AddBalance(-cost);
            callback.SuccessPay();
        }
        else
        {
            callback.FailPay();
        }
    }

    /// <summary>
    /// Same check-and-debit as TryPayGroup.
    /// </summary>
    public static void TryPayLetterL(Int32 cost, IPaymentCallback callback)
    {
        if (!_isInitialized)
        {
            UnityEngine.Debug.LogError("l");
            return;
        }

        if (_wallet.GetBalance() >= cost)
        {
            _wallet.AddBalance(-cost);
            callback.SuccessPay();
        }
        else
        {
            callback.FailPay();
        }
    }

    /// <summary>
    /// Opener like ActivateUser.
    /// </summary>
    public static void ActivateInventory(IWallet wallet)
    {
        _isInitialized = true;
        _wallet = wallet;
    }

    /// <summary>
    /// Same flow as TryPayGroup.
    /// </summary>
    public static void TryPayAdditionalData(Int32 cost, IPaymentCallback callback)
    {
        if (!_isInitialized)
        {
            UnityEngine.Debug.LogError("additionalData");
            return;
        }

        if (_wallet.GetBalance() >= cost)
        {
            _wallet.AddBalance(-cost);
            callback.SuccessPay();
        }
        else
        {
            callback.FailPay();
        }
    }

    /// <summary>
    /// Opener like ActivateUser.
    /// </summary>
    public static void ActivatePromotions(IWallet wallet)
    {
        _isInitialized = true;
        _wallet = wallet;
    }

    /// <summary>
    /// Same check, debit and callback as the other variants; only the logged text differs.
    /// </summary>
    public static void TryPayNotificationData(Int32 cost, IPaymentCallback callback)
    {
        if (!_isInitialized)
        {
            UnityEngine.Debug.LogError("[HandleNotificationOpened] Additional Data == null");
            return;
        }

        if (_wallet.GetBalance() >= cost)
        {
            _wallet.AddBalance(-cost);
            callback.SuccessPay();
        }
        else
        {
            callback.FailPay();
        }
    }

    /// <summary>
    /// Like every opener, this one still opens the gate when passed null, and the next TryPay call
    /// would then throw on _wallet.GetBalance().
    /// </summary>
    public static void ActivateReceipts(IWallet wallet)
    {
        _isInitialized = true;
        _wallet = wallet;
    }
}
