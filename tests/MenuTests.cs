using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Player;

public class MenuTests
{
    [Fact]
    public void MusicButtonStoresMuteAndSwapsItsLook()
    {
        ToMenu();
        Do("tap main_menu setting_btn_pressed", "tap main_menu music_clicked music_button");
        Assert.Equal("yes", PlayerPrefs.GetString("Music"));
        Assert.True(GameManager1.isMusicMute);
        Assert.Equal("NO", Get<Text>("music_button_label").text);
        Assert.Equal("off", Get<Image>("music_button").sprite.name);
        Do("tap main_menu music_clicked music_button");
        Assert.Equal("no", PlayerPrefs.GetString("Music"));
        Assert.Equal("YES", Get<Text>("music_button_label").text);
        Assert.Equal("on", Get<Image>("music_button").sprite.name);
    }
}
