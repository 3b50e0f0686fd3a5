/// <summary>
/// Saves and loads a UserInfo profile as one ConfigNode text string stored under a single
/// PlayerPrefs key. WriteProfileAllFields builds a node with one named field per profile value and
/// adds the open game ids as a nested list only when there are any, then saves PlayerPrefs at once.
/// ReadProfileDefaultFields parses that string back and copies only the fields it finds, so any
/// absent field keeps UserInfo's own default. The two nested helper classes hold the list or node
/// that the ForEach delegates fill in.
/// </summary>
public class UserInfoStore
{
    /// <summary>
    /// Returns a freshly constructed UserInfo when nothing has been stored under the key yet.
    /// </summary>
    public static UserInfo ReadProfileDefaultFields()
    {
        if (UnityEngine.PlayerPrefs.HasKey(PrefsKey))
        {
            string text = UnityEngine.PlayerPrefs.GetString(PrefsKey);
            ConfigNode node = ConfigNode.Parse(text, -2, false, false);
            UserInfo userInfo = new UserInfo();
            if (node.HasChild("InstallDate"))
            {
                userInfo.InstallDate = node["InstallDate"].String;
            }
            if (node.HasChild("Coins"))
            {
                // Numbers are read through FloatValue and cast, which truncates toward zero, so a
                // stored 3.7 would come back as 3; whole numbers written by WriteProfileAllFields
                // come back unchanged.
                userInfo.Coins = (int)node["Coins"].FloatValue;
            }
            if (node.HasChild("CountLoginDemo"))
            {
                userInfo.CountLoginDemo = (int)node["CountLoginDemo"].FloatValue;
            }
            if (node.HasChild("CountLoginCasino"))
            {
                userInfo.CountLoginCasino = (int)node["CountLoginCasino"].FloatValue;
            }
            if (node.HasChild("CountLoginThisDay"))
            {
                userInfo.CountLoginThisDay = (int)node["CountLoginThisDay"].FloatValue;
            }
            if (node.HasChild("CurrentDayOfYear"))
            {
                userInfo.CurrentDayOfYear = (int)node["CurrentDayOfYear"].FloatValue;
            }
            if (node.HasChild("RegisterURL"))
            {
                userInfo.RegisterURL = node["RegisterURL"].String;
            }
            if (node.HasChild("OpenGamesIds"))
            {
                // The reader's list must exist before ForEach runs, since AddGameId adds to it
                // once per child entry, in order.
                UserInfoStore.GameIdReader reader = new UserInfoStore.GameIdReader();
                reader.GameIds = new System.Collections.Generic.List<int>();
                node["OpenGamesIds"].Childs.ForEach(new System.Action<ConfigNode>(reader.AddGameId));
                userInfo.OpenGamesIds = reader.GameIds;
            }
            return userInfo;
        }
        return new UserInfo();
    }

    /// <summary>
    /// Both methods use this key, so changing it makes profiles saved under the old key unreadable
    /// here.
    /// </summary>
    private static string PrefsKey = "user_info";

    public static void WriteProfileAllFields(UserInfo oUser)
    {
        ConfigNode node = new ConfigNode();
        node.AddField("InstallDate", oUser.InstallDate);
        node.AddField("Coins", oUser.Coins);
        node.AddField("CountLoginDemo", oUser.CountLoginDemo);
        node.AddField("CountLoginCasino", oUser.CountLoginCasino);
        node.AddField("CountLoginThisDay", oUser.CountLoginThisDay);
        node.AddField("CurrentDayOfYear", oUser.CurrentDayOfYear);
        node.AddField("RegisterURL", oUser.RegisterURL);
        // An empty list writes no OpenGamesIds field, so a later read leaves OpenGamesIds at
        // UserInfo's default.
        if (oUser.OpenGamesIds.Count > 0)
        {
            UserInfoStore.GameIdWriter writer = new UserInfoStore.GameIdWriter();
            writer.Container = new ConfigNode();
            oUser.OpenGamesIds.ForEach(new System.Action<int>(writer.AppendGameId));
            node.AddField("OpenGamesIds", writer.Container);
        }
        UnityEngine.Debug.LogError(node.ToString());
        // Save writes the preferences out now instead of waiting for Unity's normal flush.
        UnityEngine.PlayerPrefs.SetString(PrefsKey, node.ToString());
        UnityEngine.PlayerPrefs.Save();
    }

    private sealed class GameIdWriter
    {
        internal ConfigNode Container;

        /// <summary>
        /// Each id becomes one entry in Container, which GameIdReader later reads back one child at
        /// a time.
        /// </summary>
        internal void AppendGameId(int id)
        {
            this.Container.Append(id);
        }
    }

    private sealed class GameIdReader
    {
        internal System.Collections.Generic.List<int> GameIds;

        internal void AddGameId(ConfigNode entry)
        {
            this.GameIds.Add((int)entry.FloatValue);
        }
    }
}
