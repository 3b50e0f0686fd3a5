/*
 * Shows a coin count in a text field and keeps it current by listening for coin-change events; it
 * also relays a successful purchase onto the event bus as a PayItem.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class CoinsView : MonoBehaviour {

    [SerializeField]
    private Text tf_coins;

    [SerializeField]
    private Button btn_buy;


    public void Initialization(int count)
    {
        InitGUI(count);
        btn_buy.onClick.AddListener(ClickBuy);
        // Registered after the first draw so later ChangeCoinsEvent payloads redraw the text;
        // OnDestroy removes this same handler.
        EventBus.Watch(EventBus.ChangeCoinsEvent, InitGUI);
    }

    #region BUY_ITEM

    public void CallBackBuy(Product item)
    {
        GameCore.Instance.CurrentUser.AddBalance(2000);
    }


    private void SuccesBuy(PayItem item)
    {
        Debug.LogError("SuccesBuy");
        EventBus.Dispatch(EventBus.SuccessBuyEvent, item);
    }

    private void FailBuy()
    {
        Debug.LogError("fail bay");
    }

    #endregion


    #region BUTTONS

    private void ClickBuy()
    {

    }

    #endregion



    #region STATISTIC

    private void InitGUI(object data)
    {
        // The payload must be a boxed int, as UserInfo.Coins dispatches; any other type throws on
        // this cast.
        int count = (int)data;
        tf_coins.text = count.ToString();
    }

    #endregion

    #region DESTROY

    private void OnDestroy()
    {
        btn_buy.onClick.RemoveListener(ClickBuy);
        EventBus.Unlink(EventBus.ChangeCoinsEvent, InitGUI);
    }

    #endregion
}
