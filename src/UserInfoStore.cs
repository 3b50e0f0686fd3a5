public class UserInfoStore
{
    public static UserInfo ReadProfileDefaultFields()
    {
        if (UnityEngine.PlayerPrefs.HasKey(PrefsKey))
        {
            string text = UnityEngine.PlayerPrefs.GetString(PrefsKey);
            ConfigNode node = ConfigNode.bgl(text, -2, false, false);
            UserInfo userInfo = new UserInfo();
            // Each field is copied only if its key is present, so a stored profile missing a key
            // keeps that field's UserInfo default.
            if (node.bew("InstallDate"))
            {
                userInfo.InstallDate = node["InstallDate"].ben;
            }
            if (node.bew("Coins"))
            {
                userInfo.Coins = (int)node["Coins"].dqd;
            }
            if (node.bew("CountLoginDemo"))
            {
                userInfo.CountLoginDemo = (int)node["CountLoginDemo"].dqd;
            }
            if (node.bew("CountLoginCasino"))
            {
                userInfo.CountLoginCasino = (int)node["CountLoginCasino"].dqd;
            }
            if (node.bew("CountLoginThisDay"))
            {
                userInfo.CountLoginThisDay = (int)node["CountLoginThisDay"].dqd;
            }
            if (node.bew("CurrentDayOfYear"))
            {
                userInfo.CurrentDayOfYear = (int)node["CurrentDayOfYear"].dqd;
            }
            if (node.bew("RegisterURL"))
            {
                userInfo.RegisterURL = node["RegisterURL"].ben;
            }
            if (node.bew("OpenGamesIds"))
            {
                UserInfoStore.GameIdReader reader = new UserInfoStore.GameIdReader();
                reader.GameIds = new System.Collections.Generic.List<int>();
                node["OpenGamesIds"].bem.ForEach(new System.Action<ConfigNode>(reader.AddIdEntryFennel));
                userInfo.OpenGamesIds = reader.GameIds;
            }
            return userInfo;
        }
        // With nothing stored yet, the caller gets a new UserInfo with its own defaults.
        return new UserInfo();
    }

    /// <summary>
    /// Shared by the reader and the writer. Changing it leaves profiles saved under the old key
    /// unread.
    /// </summary>
    private static string PrefsKey = "user_info";

    public static void WriteProfileAllFields(UserInfo oUser)
    {
        ConfigNode node = ConfigNode.bgl();
        node.bfi("InstallDate", oUser.InstallDate);
        node.bfi("Coins", oUser.Coins);
        node.bfi("CountLoginDemo", oUser.CountLoginDemo);
        node.bfi("CountLoginCasino", oUser.CountLoginCasino);
        node.bfi("CountLoginThisDay", oUser.CountLoginThisDay);
        node.bfi("CurrentDayOfYear", oUser.CurrentDayOfYear);
        node.bfi("RegisterURL", oUser.RegisterURL);
        // An empty list writes no "OpenGamesIds" key. Reading it back then leaves OpenGamesIds at
        // the UserInfo default.
        if (oUser.OpenGamesIds.Count > 0)
        {
            UserInfoStore.GameIdWriter writer = new UserInfoStore.GameIdWriter();
            writer.Container = ConfigNode.bgl();
            oUser.OpenGamesIds.ForEach(new System.Action<int>(writer.AppendGameIdAmber));
            node.bfi("OpenGamesIds", writer.Container);
        }
        UnityEngine.Debug.LogError(node.ToString());
        // The whole profile replaces the previous value under the key each time.
        UnityEngine.PlayerPrefs.SetString(PrefsKey, node.ToString());
        // Flushes PlayerPrefs to storage now rather than waiting for the application to quit.
        UnityEngine.PlayerPrefs.Save();
    }

    private sealed class GameIdWriter
    {
        internal ConfigNode Container;

        internal void AppendGameIdAmber(int id)
        {
            this.Container.beu(id);
        }
    }

    private sealed class GameIdReader
    {
        internal System.Collections.Generic.List<int> GameIds;

        internal void AddIdEntryFennel(ConfigNode entry)
        {
            this.GameIds.Add((int)entry.dqd);
        }
    }
}
