/// <summary>
/// Handles the response to the initial config request: on an OK status it decodes and parses the
/// text, builds a Config from the "game" node and applies it. On each failure path it may show a
/// server error and logs the cause. Finally it dispatches LoadMainConfigEvent with the config, or
/// with null if anything failed.
/// </summary>
public class ConfigMessageHandler {
    public static void HandleInitConfigMessage(ResponseResult message) {
        Config config = null;
        if (message.Status == HttpStatus.OK) {
            string data = TextDecoder.ConvertWithKey5(message.Text);
            ConfigNode result = ConfigNode.Parse(data, -2, false, false);
            if (!result.IsNull) {
                if (result.HasChild("game")) {
                    config = GameConfigLoader.ParseConfigByKeys(result["game"].ToString());
                    // When the current config has the same isDemo flag, the method returns here
                    // without applying the new config or dispatching the event.
                    if (AppState.CurrentConfig != null && AppState.CurrentConfig.isDemo == config.isDemo) {
                        UnityEngine.Debug.LogError("[Config] Now we have valid config");
                        return;
                    }
                    AppState.ApplyCasinoConfig(config);
                }
                else {
                    UnityEngine.Debug.LogError("[init] game not found");
                }
            }
            else {
                // The error dialog is shown only when RegisterURL is not empty; the log line
                // follows either way.
                if (GameCore.Instance.CurrentUser.RegisterURL != string.Empty)
                {
                    ServerError.Inst.Show();
                }
				UnityEngine.Debug.LogError("[init] config is null");
            }
        }
        else {
            if (GameCore.Instance.CurrentUser.RegisterURL != string.Empty)
            {
                ServerError.Inst.Show();
            }
			UnityEngine.Debug.LogError("[init] status " + message.Status);
        }
        // Listeners must handle a null config here.
        EventBus.Dispatch(EventBus.LoadMainConfigEvent, config);
    }
}
