/*
 * One tile in a game list: it shows a game's icon and cost, and either charges that cost through
 * PaymentGate or, once unlocked, opens the game's URL. The bool state tracks unlocked; it stays
 * false for a locked game until a payment succeeds, and that success also broadcasts the game id
 * so UserInfo records it.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameView : MonoBehaviour, IPaymentCallback
{
    [SerializeField]
    private Button _buttonGame;
    [SerializeField]
    private Image _icoGame;
    [SerializeField]
    private Text _costField;
    [SerializeField]
    private GameObject _lockerInfo;

    private GameItem _infoGame;
    private bool state;
    /// <summary>
    /// Locker scales: index 0 is used for landscape, index 1 for every other orientation, as
    /// UpdateScale picks.
    /// </summary>
    private Vector3[] sizeLock = new Vector3[] { new Vector3(0.8f,0.8f,1), new Vector3(1.24f,1.24f,1) };
    

    public Button buttonGame
    {
        get
        {
            return _buttonGame;
        }
    }

    public Image icoGame
    {
        get
        {
            return _icoGame;
        }
    }

    public Text CostField
    {
        get
        {
            return _costField;
        }
    }


    public void ClickButton()
    {
        if (!state)
        {
            // PaymentGate calls back SuccessPay or FailPay on this object, or neither if no wallet
            // is active, in which case the tile stays locked.
            PaymentGate.TryPaySync(_infoGame.Cost, this);                                
        }
        else
        {
            GameCore.Scene = AppScreen.Slots;
            GameCore.Instance.WebView.OpenTrayView(GameCategories.GameCategory, AtlasPathProvider.FormatPlayStoreUrl(_infoGame.UrlGame), null, null, false);
        }
    }

    public void SuccessPay()
    {
        state = true;
        _lockerInfo.SetActive(false);
        EventBus.Dispatch(EventBus.OpenGamesEvent, _infoGame.Id);
    }

    public void FailPay()
    {
        Debug.LogError("Popup");
    }

    public void Initialization(GameItem info, ScreenOrientation stateScreen)
    {
        if (info == null)
        {
            Debug.LogError("game info is null");
            return;
        }

        _infoGame = info;

        _icoGame.sprite = ResourcesManager.GetIcon(info.NameIco);
        _buttonGame.onClick.AddListener(ClickButton);

        EventBus.Watch(EventBus.OrientationChangeEvent, UpdateScale);

        _costField.text = info.Cost.ToString();

        if (!info.Locked)
        {
            _lockerInfo.SetActive(false);
            state = true;
        }

        // Applies the starting orientation now; later changes arrive through
        // OrientationChangeEvent.
        UpdateScale(stateScreen);
    }

    public void UpdateScale(object data)
    {
        // data must be a boxed ScreenOrientation; only a value equal to
        // ScreenOrientation.Landscape picks sizeLock[0], and every other value gets sizeLock[1].
        ScreenOrientation state = (ScreenOrientation)data;
        _lockerInfo.GetComponent<RectTransform>().localScale = state == ScreenOrientation.Landscape ? sizeLock[0] : sizeLock[1]; 
    }

    public void DestroyGame()
    {
        EventBus.Unlink(EventBus.OrientationChangeEvent, UpdateScale);
        _buttonGame.onClick.RemoveListener(ClickButton);

        // Unlinking first keeps the bus from calling UpdateScale on a destroyed object.
        Object.Destroy(gameObject);
    }
}
