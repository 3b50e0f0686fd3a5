using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class UserInfoStoreTests
{
    [Fact]
    public void AWrittenProfileReadsBackFieldForFieldAfterARestart()
    {
        // The path returned here is reassigned to PlayerPrefs.FilePath before reading, so the read
        // uses the store the write went to.
        string prefs = Fresh.Start();
        UserInfo user = new UserInfo
        {
            InstallDate = "1700000000",
            Coins = 2150,
            CountLoginDemo = 3,
            CountLoginCasino = 4,
            CountLoginThisDay = 2,
            CurrentDayOfYear = 77,
            RegisterURL = "https://casino.example/autologin?t=\"1\"",
            OpenGamesIds = new List<int> { 3, 5 }
        };
        UserInfoStore.WriteProfileAllFields(user);

        PlayerPrefs.FilePath = prefs;
        UserInfo read = UserInfoStore.ReadProfileDefaultFields();

        Assert.Equal("1700000000", read.InstallDate);
        Assert.Equal(2150, read.Coins);
        Assert.Equal(3, read.CountLoginDemo);
        Assert.Equal(4, read.CountLoginCasino);
        Assert.Equal(2, read.CountLoginThisDay);
        Assert.Equal(77, read.CurrentDayOfYear);
        // RegisterURL holds embedded quote characters, so this checks that they come back
        // unchanged.
        Assert.Equal(user.RegisterURL, read.RegisterURL);
        // xUnit compares the lists element by element, so the order 3 then 5 must survive.
        Assert.Equal(new List<int> { 3, 5 }, read.OpenGamesIds);
    }

    [Fact]
    public void AStoredProfileWithoutAKeyKeepsThatFieldsDefault()
    {
        Fresh.Start();
        // Only Coins and CountLoginDemo are stored under "user_info", so every other field must
        // come back as its default.
        PlayerPrefs.SetString("user_info", "{\"Coins\": 40, \"CountLoginDemo\": 2}");

        UserInfo read = UserInfoStore.ReadProfileDefaultFields();

        Assert.Equal(40, read.Coins);
        Assert.Equal(2, read.CountLoginDemo);
        // Missing strings and the missing list are expected to be empty, not null.
        Assert.Equal(string.Empty, read.RegisterURL);
        Assert.Equal(string.Empty, read.InstallDate);
        Assert.Empty(read.OpenGamesIds);
    }
}
