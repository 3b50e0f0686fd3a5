/// <summary>
/// Requests the main config and tells GameCore what kind of player the applied config makes:
/// UserType 0 for a casino config, 1 for a demo config.
/// </summary>
public class ValidationController
{
    public void LoadStateOnEnable()
    {
        HTTPRequest.CreateRequest().GetWithCallback(AppState.GameConfigPath, ConfigMessageHandler.HandleInitConfigMessage);
    }

    public bool IsFinished => AppState.CurrentConfig != null;

    public int UserType => AppState.CurrentConfig != null && !AppState.CurrentConfig.isDemo ? 0 : 1;
}
