/*
 * Shows a loading bar and percentage that fill over two seconds, then hides the object. A null or
 * demo config, or a successful validation, arriving through EventBus instead finishes the bar
 * within 0.4 seconds. Both coroutines advance the shared _loadTimer, and each path unsubscribes
 * before deactivating.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;

public class LoaderView : MonoBehaviour
{
    [SerializeField] private Text tf_loader;
    [SerializeField] private Image img_progress;
    private float _loadTimer;
    private bool _isLoaded;
    private bool _isReverse;

    private void Awake() {
        SubscribeEvents();
        StartCoroutine(AwakeCoroutine());
    }

    private void SubscribeEvents() {
        EventBus.Watch(EventBus.LoadMainConfigEvent, new EventBus.EventCallback(OnLoadMainConfig));
        EventBus.Watch(EventBus.SuccessValidationEvent, new EventBus.EventCallback(FastClose));
    }

    private void UnsubscribeEvents() {
        EventBus.Unlink(EventBus.LoadMainConfigEvent, new EventBus.EventCallback(OnLoadMainConfig));
        EventBus.Unlink(EventBus.SuccessValidationEvent, new EventBus.EventCallback(FastClose));
    }

    private void OnLoadMainConfig(object obj) {
        if (obj == null)
        {
            FastClose();
            return;
        }
        Config config = obj as Config;
        if (config != null && config.isDemo)
        {
            FastClose();
        }
    }
    
    private IEnumerator AwakeCoroutine() {
        int loader_status = 0;
        do
        {
            _loadTimer += Time.deltaTime;
            // The timer is halved so two seconds map to 100; for example, 1 second gives 50%.
            loader_status = (int) ((_loadTimer / 2) * 100);
            img_progress.fillAmount = _loadTimer / 2;
            tf_loader.text = "Loading " + loader_status + "%";
            yield return null;
        } while (_loadTimer < 2 && _isReverse == false);

        // When a fast close interrupted the loop, FastCloseAni does the hiding instead.
        if (_isReverse == false)
        {
            _isLoaded = true;
            UnsubscribeEvents();
            gameObject.SetActive(false);
        }
    }
    
    public void FastClose(object obj = null) {
        // Does nothing once either coroutine has finished loading.
        if (_isLoaded) return;
        _isReverse = true;
        StartCoroutine(FastCloseAni());
    }
    
    IEnumerator FastCloseAni() {
        float progress = 0;
        // The bar is rescaled against the new end; at a timer of 0.6 the target is 1.0, so the
        // fill jumps from 0.3 to 0.6 and then rises to 1.
        float target = _loadTimer + 0.4f;
        while (_loadTimer < target)
        {
            _loadTimer += Time.deltaTime;
            progress = _loadTimer / target;
            img_progress.fillAmount = progress;
            tf_loader.text = "Loading " + (int) (progress * 100) + "%";
            yield return null;
        }

        _isLoaded = true;
        UnsubscribeEvents();
        gameObject.SetActive(false);
    }
}
