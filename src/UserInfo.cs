/*
 * Holds a player's saved profile data and acts as the IWallet that PaymentGate debits. Coins is
 * the only store of balance: the setter, AddBalance and a SuccessBuyEvent all go through it, and
 * each change dispatches ChangeCoinsEvent with the new value. The constructor subscribes to
 * purchase and game-open events, and ClearUser is the only place those handlers are removed.
 */
using System.Collections.Generic;
using UnityEngine;

public class UserInfo : IWallet
{
    private string _installDate = string.Empty;
    private int _coins;
    private List<int> _openGamesIds = new List<int>();
    private int _countLoginDemo;
    private int _countLoginCasino;
    private int _countLoginThisDay;
    private int _currentDayOfYear;
    private string _registerURL = string.Empty;

    /// <summary>
    /// Each instance subscribes on creation, so two live instances would both receive
    /// SuccessBuyEvent and both add coins unless the older one was cleared first.
    /// </summary>
    public UserInfo()
    {
        Debug.LogError("create user");
        EventBus.Watch(EventBus.OpenGamesEvent, OpenGames);
        EventBus.Watch(EventBus.SuccessBuyEvent, AddCoins);
    }
    
    /// <summary>
    /// Дата первого входа в игру
    /// </summary>
    public string InstallDate
    {
        get
        {
            return _installDate;
        }
        set
        {
            _installDate = value;
        }
    }
    /// <summary>
    /// Кол-во коинов
    /// </summary>
    public int Coins
    {
        get
        {
            return _coins;
        }
        set
        {
            _coins = value;
            // Dispatches on every set, even when the value is unchanged; CoinsView casts the
            // payload back to int.
            EventBus.Dispatch(EventBus.ChangeCoinsEvent, _coins);
        }
    }

    /// <summary>
    /// Лист игр, которые были открыты за все время
    /// </summary>
    public List<int> OpenGamesIds
    {
        get
        {
            // Returns the live list, so a caller's changes alter the stored set of opened games.
            return _openGamesIds;
        }
        set
        {
            _openGamesIds = value;
        }
    }
    /// <summary>
    /// Кол-во входов в Demo игры
    /// </summary>
	public int CountLoginDemo
    {
        get
        {
            return _countLoginDemo;
        }
        set
        {
            _countLoginDemo = value;
        }
    }
	/// <summary>
	/// кол-во входов в Casino игры
	/// </summary>
	public int CountLoginCasino
    {
        get
        {
            return _countLoginCasino;
        }
        set
        {
            _countLoginCasino = value;
        }
    }
	/// <summary>
	/// кол-во входоов в текущий депь
	/// </summary>
	public int CountLoginThisDay
    {
        get
        {
            return _countLoginThisDay;
        }
        set
        {
            _countLoginThisDay = value;
        }
    }

	public int CurrentDayOfYear
    {
        get
        {
            return _currentDayOfYear;
        }
        set
        {
            _currentDayOfYear = value;
        }
    }

	public string RegisterURL
    {
        get
        {
            return _registerURL;
        }
        set
        {
            _registerURL = value;
        }
    }

    public void ClearUser()
    {
        EventBus.Unlink(EventBus.SuccessBuyEvent, AddCoins);
        EventBus.Unlink(EventBus.OpenGamesEvent, OpenGames);
    }
    

    public int GetBalance()
    {
        return Coins;
    }

    public void AddBalance(int count)
    {
        // Goes through the Coins setter so the change is broadcast; a negative count, as
        // PaymentGate passes, lowers the balance.
        Coins += count;
    }

    private void AddCoins(object data)
    {
        // The as cast yields null for anything that is not a PayItem, and that case is logged and
        // ignored.
        PayItem item = data as PayItem;

        if (item == null)
        {
            Debug.LogError("[UserInfo] payitem not found");
            return;
        }

        Coins += item.Value;
    }
    
    private void OpenGames(object info)
    {
        // The payload must be a boxed int, as GameView sends its game id; the Contains check keeps
        // each id once, so opening game 7 twice stores a single 7.
        int idGame = (int)info;

        if (!OpenGamesIds.Contains(idGame))
        {
            OpenGamesIds.Add(idGame);
        }
    }
}
