/*
 * Settings are changed through page buttons and slider slides, and the tests check the results in
 * the saved Settings, localization, title fonts, audio volumes, PlayerPrefs and scheduled
 * notifications. Each test saves the values it touches and restores them at the end.
 */
using Assets.SimpleAndroidNotifications;
using I2.Loc;
using UnityEngine;
using Xunit;

public class SettingsTests
{
	static void Click(string button)
	{
		// Runs 30 engine steps after each click before any assert reads the result.
		UI.Get<UIButton>(button).Click();
		Engine.Step(30);
	}

	[Fact]
	public void ALanguageSwapsTheFontAndBackTheSlidersSaveVolumesAndPushNotificationsScheduleAndCancel()
	{
		Boot.Game();
		Settings settings = SaveObject.Get<Settings>();
		string lang = LocalizationManager.CurrentLanguage;
		float sfx = settings.SFXVol, bgm = settings.BGMVol;
		bool push = settings.pushNotifications;
		FPI.inst.ShowSettings(null);
		Engine.Step(30);
		Assert.Equal(bgm, UI.Get<UISlider>("BGMSlider").percent);
		GameObject title = UI.GetPage("sc_settings").transform.FindChild("title").gameObject;
		Renderer shader = UI.Get("bt_pushNoti").transform.FindChild("shader").GetComponent<Renderer>();

		// Japanese is language 7 and uses a plain TextMesh in Arial with no MeshFilter. French is
		// language 1 and swaps the title back to a tk2dTextMesh with a MeshFilter.
		Click("btChangeLanguageJapanese");
		Assert.Equal("Japanese", LocalizationManager.CurrentLanguage);
		Assert.Equal(7, settings.language);
		Assert.Equal("Arial.ttf", title.GetComponent<TextMesh>().font.name);
		Assert.Equal("settings", title.GetComponent<TextMesh>().text);
		Assert.False(title.GetComponent<MeshFilter>());
		Click("btChangeLanguageFrench");
		Assert.Equal(1, settings.language);
		Assert.False(title.GetComponent<TextMesh>());
		Assert.True(title.GetComponent<MeshFilter>());
		Assert.Equal("settings", title.GetComponent<tk2dTextMesh>().text);

		UI.Get<UISlider>("SFXSlider").Slide(30);
		UI.Get<UISlider>("BGMSlider").Slide(60);
		Assert.Equal(0.3f, settings.SFXVol, 3);
		Assert.Equal(0.6f, AudioController.categoryVolumes["BGMMaster"], 3);
		// The saved JSON is read only after this pause and resume cycle.
		Engine.Pause(true);
		Engine.Pause(false);
		Assert.Contains("\"SFXVol\":0.3", PlayerPrefs.GetString("_save_player.Settings"));

		Progress prog = SaveObject.Get<Progress>();
		int level = prog.chestLevel;
		prog.chestLevel = 0;
		// If notifications start on, one click turns them off, so the next click turns them on
		// from a known off state.
		if (push)
			Click("bt_pushNoti");
		Click("bt_pushNoti");
		Assert.True(settings.pushNotifications);
		Assert.False(shader.enabled);
		// At chest level 0, turning notifications on schedules nothing.
		Assert.Empty(NotificationManager.scheduled);
		Click("bt_pushNoti");
		prog.chestLevel = 2;
		Engine.Step(60);
		Click("bt_pushNoti");
		// At chest level 2, turning them on again schedules exactly one notification, due within
		// hoursToFillPinatas.
		var (delay, _, text) = Assert.Single(NotificationManager.scheduled);
		Assert.Equal("Free piñata ready!", text);
		Assert.InRange(delay.TotalHours, 0, RealTimeClock.hoursToFillPinatas);
		Click("bt_pushNoti");
		Assert.True(shader.enabled);
		Assert.Empty(NotificationManager.scheduled);

		// Notifications are off here, so one click restores them when they started on.
		if (push)
			Click("bt_pushNoti");
		Click("btChangeLanguage" + lang);
		UI.Get<UISlider>("SFXSlider").Slide(sfx * 100);
		UI.Get<UISlider>("BGMSlider").Slide(bgm * 100);
		Click("bt_closeSettings");
		Assert.False(UI.GetPage("sc_settings").isShown);
		prog.chestLevel = level;
	}

	[Fact]
	public void AResetKeepsTheSettings()
	{
		Boot.Game();
		Settings settings = SaveObject.Get<Settings>();
		int quality = settings.quality;
		settings.quality = 3;

		// Opens the reset popup and confirms it. The same Settings instance must survive the
		// reset, with quality 3 still saved.
		FPI.inst.ResetGameMaybePopup(null);
		Engine.Step(30);
		Click("bt_reallyReset");
		Assert.Same(settings, SaveObject.Get<Settings>());
		Assert.Contains("\"quality\":3,", PlayerPrefs.GetString("_save_player.Settings"));
		settings.quality = quality;
	}
}
