// Localised text and sound (jobs 10.1, 10.2): the language switch reaching the next opened screen,
// the language setting, the background music through EZAudio and the settings screen's music toggle,
// kept in the save.
using System.Linq;
using TabToySpace;
using UnityEngine;
using Xunit;

public class SoundAndLanguageTests
{
    static AudioSource Music() => Object.FindObjectsOfType<AudioSource>().Single(a => a.clip.name.EndsWith("背景音乐_YouTube"));

    [Fact]
    public void TheChosenLanguageShowsOnTheNextOpenedScreen()
    {
        Play.BootPastTutorial();
        Play.Do("click Line1");
        Assert.Contains("txtTitle \"底盘工位\"", Play.Show("normal"));

        new GameObject("TestSwitchLanguage").AddComponent<TestSwitchLanguage>();   // English
        Play.Do("run 1");
        Play.Do("click btnClose");
        Play.Do("run 1");
        Play.Do("click Line1");

        Assert.Contains("txtTitle \"Chassis station\"", Play.Show("normal"));
        // No key: the error text, in either language.
        Assert.Equal("error没有找见正确的语言-----", EZLocalization.Instance.GetRightLanguage(LocalEnum.无));
    }

    [Fact]
    public void TheLanguageSettingShowsScreensInEnglish()
    {
        System.Environment.SetEnvironmentVariable("GAME_LANGUAGE", "ENGLISH");
        try { Play.BootPastTutorial(); }
        finally { System.Environment.SetEnvironmentVariable("GAME_LANGUAGE", null); }
        Play.Do("click btnShop");
        Play.Do("run 1");

        // The screen's title (LocalizeK2) and its items' texts.
        string shop = Play.Show("Canvas_shop(Clone)");
        Assert.Contains("txtTitle \"Shop\"", shop);
        Assert.Contains("txtTitle \"Better recruits\"", shop);
    }

    [Fact]
    public void MusicPlaysAndTheSettingsToggleStopsAndRestartsIt()
    {
        Play.BootPastTutorial();
        Assert.True(Music().isPlaying && Music().loop);
        Assert.Equal(0.8f, Music().volume);

        Play.Do("click btnSetting");
        Play.Do("run 1");
        // Opening the screen played the click sound.
        Assert.Contains(Object.FindObjectsOfType<AudioSource>(), a => a.clip.name.EndsWith("打开关闭窗口"));
        Play.Do("click btnMusic");
        Assert.False(Music().isPlaying);
        Assert.False(GlobalData.Instance.saveDomain.music.musicOn);
        Play.Do("click btnMusic");
        Assert.True(Music().isPlaying);
    }

    [Fact]
    public void MusicSwitchedOffStaysOffOnTheNextStart()
    {
        Play.BootPastTutorial();
        Play.Do("click btnSetting");
        Play.Do("run 1");
        Play.Do("click btnMusic");
        Play.Do("quit");

        // The same save folder, a new start.
        StandIn.Reset();
        Scenes.Register();
        StandIn.Start("Load");
        Play.Do("run 10");

        Assert.False(GlobalData.Instance.saveDomain.music.musicOn);
        Assert.DoesNotContain(Object.FindObjectsOfType<AudioSource>(), a => a.isPlaying);
    }
}
