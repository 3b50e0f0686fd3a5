/*
 * Builds the lobby screen as a scrolling grid of game tiles and keeps it in step with screen
 * orientation and app state. Initialization must run first: it caches child components, loads the
 * game items, subscribes to the two events and then lays everything out for the given orientation.
 * Each orientation change re-applies grid values, per-element view params, the background sprite
 * and the content height, then repositions the tiles. Game-state events show this object only on
 * the Lobby screen, and DestroyObject removes both subscriptions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    public GameObject PrefabGame;
    private RectTransform cached;
    [SerializeField] private List<Sprite> backs;
    private List<GameItem> gameData;
    public RectTransform scrollPanel;
    private CoinsView _coinsView;
    private IBoardView _grid;
    private ScrollRect _scrollRect;
    [SerializeField] private Material lockedMaterial;
    /// <summary>
    /// Tiles in creation order; index i holds the tile for gameData[i], so tiles are built once and
    /// only repositioned afterwards.
    /// </summary>
    private List<RectTransform> cachedTransform = new List<RectTransform>();

    public void Initialization(ScreenOrientation orientation)
    {
        this.cached = base.GetComponent<RectTransform>();
        this._coinsView = this.cached.GetComponentInChildren<CoinsView>();
        this._scrollRect = this.cached.GetComponentInChildren<ScrollRect>();
        this.gameData = GameConfigLoader.LoadSortedGameItemsByKeys();
        // With no games it returns before the grid is created or any event is watched, so no tiles
        // or handlers exist.
        if (this.gameData.Count == 0)
        {
            Debug.LogError("[GameController] Not found games");
            return;
        }
        this._grid = new GridLayout();
        this._coinsView.Initialization(GameCore.Instance.CurrentUser.GetBalance());
        EventBus.Watch(EventBus.OrientationChangeEvent, new EventBus.EventCallback(this.OnOrientationChanged));
        EventBus.Watch(EventBus.GamestateChangeEvent, new EventBus.EventCallback(this.OnGamestateChanged));
        // Lays out the current orientation straight away instead of waiting for the first event.
        this.OnOrientationChanged(orientation);
    }

    public void DestroyObject()
    {
        EventBus.Unlink(EventBus.OrientationChangeEvent, new EventBus.EventCallback(this.OnOrientationChanged));
        EventBus.Unlink(EventBus.GamestateChangeEvent, new EventBus.EventCallback(this.OnGamestateChanged));
    }

    private void OnOrientationChanged(object param)
    {
        // The payload is unboxed, so a posted value that is not a ScreenOrientation throws
        // InvalidCastException.
        ScreenOrientation orientation = (ScreenOrientation)param;
        this._grid.SetLayout(orientation == ScreenOrientation.Landscape ? AppState.LandscapeLayoutValues : AppState.PortraitLayoutValues);
        this.ApplyViewParams(GameConfigLoader.LoadViewLobbyViewParams(orientation));
        // backs[0] is used for Landscape and backs[1] for every other orientation, so the list
        // needs at least two sprites.
        this.cached.FindChild("background/front").GetComponent<Image>().sprite = orientation == ScreenOrientation.Landscape ? this.backs[0] : this.backs[1];
        // The grid's content bottom is negated to give the panel height, e.g. a bottom of -1200
        // yields a height of 1200.
        this.scrollPanel.sizeDelta = new Vector2(this.scrollPanel.sizeDelta.x, -this._grid.GetContentBottom(this.gameData.Count));
        this.CreateGameViews(orientation);
    }

    private void OnGamestateChanged(object param)
    {
        AppScreen screen = (AppScreen)param;
        this.SetVisible(screen == AppScreen.Lobby);
    }

    private void SetVisible(bool visible)
    {
        this.cached.gameObject.SetActive(visible);
    }

    private void CreateGameViews(ScreenOrientation orientation)
    {
        for (int index = 0; index < this.gameData.Count; index++)
        {
            // Reused tiles are only moved and resized; they are not initialized again with the new
            // orientation.
            if (this.cachedTransform.Count > index)
            {
                this.PlaceItem(this.cachedTransform[index], index);
            }
            else
            {
                GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.PrefabGame);
                RectTransform component = gameObject.GetComponent<RectTransform>();
                gameObject.name = "Game_" + index;
                this.cachedTransform.Add(component);
                component.parent = this.scrollPanel;
                component.localScale = new Vector3(1f, 1f, 1f);
                this.PlaceItem(component, index);
                gameObject.GetComponent<GameView>().Initialization(this.gameData[index], orientation);
                // Games already in the user's open ids are marked paid, but only when their tile
                // is first created.
                if (GameCore.Instance.CurrentUser.OpenGamesIds.Contains(this.gameData[index].Id))
                {
                    gameObject.GetComponent<GameView>().SuccessPay();
                }
            }
        }
        // A normalized y of 1 scrolls the list back to the top after every layout.
        this._scrollRect.normalizedPosition = new Vector2(this._scrollRect.normalizedPosition.x, 1f);
    }

    private void PlaceItem(RectTransform item, int index)
    {
        item.anchoredPosition = this._grid.GetPosition(index);
        item.sizeDelta = this._grid.GetSize();
    }

    private void ApplyViewParams(List<ItemViewParam> viewParams)
    {
        foreach (ItemViewParam itemViewParam in viewParams)
        {
            RectTransform component = this.cached.FindChild(itemViewParam.Name).GetComponent<RectTransform>();
            Vector2 size = itemViewParam.size;
            Vector2 position = itemViewParam.position;
            // Stretched elements read position as left/top insets and size as right/bottom insets,
            // e.g. position (10,20) and size (30,40) give offsetMin (10,40) and offsetMax
            // (-30,-20).
            if (itemViewParam.Expanded)
            {
                component.offsetMin = new Vector2(position.x, size.y);
                component.offsetMax = new Vector2(-size.x, -position.y);
            }
            else
            {
                // Other elements take a fixed size and an anchored position.
                component.sizeDelta = size;
                component.anchoredPosition = position;
            }
            component.localScale = itemViewParam.scale;
        }
    }
}
