// The start's own commands, the language picker, menu settings and level choice, the loading screen
// and the menu's free coins, rate us, more games.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	// LanguageHandler's 19 menu texts and the keys they show.
	static readonly string[,] MenuTexts = {
		{ "settingTXT", "setting" }, { "PlayTXT", "play" }, { "freeCoinTXT", "freecoin" }, { "moreGameTXT", "moregame" },
		{ "rateUsTXT", "rateus" }, { "OffTXT", "off" }, { "OnTXT", "on" }, { "OffTXT1", "off" }, { "OnTXT1", "on" },
		{ "SoundTXT", "sound" }, { "MusicTXT", "music" }, { "sett_Menu", "settingmenu" }, { "chi_simpTXT", "chinesesimplified" },
		{ "chi_trTXT", "chinesetraditional" }, { "engTXT", "english" }, { "japaneTXT", "japanese" }, { "koreanTXT", "korean" },
		{ "spnishTXT", "spanish" }, { "lanluageTXT", "language" } };

	/// <summary>
	/// For each row, reflection reads LanguageHandler's public field named in column 0 and compares
	/// its Text with the column-1 key from that language's file; a renamed field makes GetField
	/// return null and the test throws.
	/// </summary>
	static void AssertMenuIn(string code)
	{
		LanguageHandler lh = Play.Get<LanguageHandler>("menu");
		for (int i = 0; i < MenuTexts.GetLength(0); i++)
		{
			Text t = (Text)typeof(LanguageHandler).GetField(MenuTexts[i, 0]).GetValue(lh);
			Assert.Equal(Play.Lang(code, MenuTexts[i, 1]), t.text);
		}
	}

	[Fact]
	public void ReadmeCommandsTakeTheMenuThroughLoadingToLevelOnesBriefing()
	{
		// As host/Program.cs: Scenes.Register, LoadLevel("Splash"), one frame; then its commands.
		Play.Open("Splash");
		// Do returns "ok" for a successful command, and "scene" answers with the scene name
		// followed by a colon.
		Assert.Equal("ok", Play.Do("click menu MenuHandler.PlayClick"));
		Assert.Equal("ok", Play.Do("click menu MenuHandler.LevelClick 1"));
		Assert.StartsWith("Loading: ", Play.Do("scene"));
		// Loading takes about ten seconds, and the level-one briefing appears about fifteen
		// seconds into main, hence waits of 11 and 16.
		Assert.Equal("ok", Play.Do("wait 11"));
		Assert.StartsWith("main: ", Play.Do("scene"));
		Assert.Equal("ok", Play.Do("wait 16"));
		// "show" reports the Text's enabled flag and its quoted content.
		Assert.Equal("enabled=True text=\"" + Play.Lang("en-GB", "mision1") + "\"", Play.Do("show MapCamera gamehandle.mission1"));
		Play.NoErrors();
	}

	[Fact]
	public void LevelChoiceStartsOnlyUnlockedLevels()
	{
		Play.Open("Splash", "InitMenuSet", 100, "unlockLevel", 3, "gang_Music", 1);
		AudioSource music = Play.Sound.BackGroundSound;
		Play.Click("menu", "MenuHandler.PlayClick");
		Assert.True(Play.Get<MenuHandler>("menu").levelCanvas.enabled);
		// Level 4 is above the stored unlockLevel of 3: nothing is stored, Splash stays loaded and
		// the music keeps playing.
		Play.Click("menu", "MenuHandler.LevelClick", 4);
		Play.Wait(0.1f);
		Assert.Equal(0, Play.Pref("GRAND_LEVEL"));
		Assert.Equal("Splash", EngineHost.LoadedScene);
		Assert.True(music.isPlaying);
		// Level 3 is unlocked: it is stored as GRAND_LEVEL, Loading is loaded within the same
		// click, and the menu music stops.
		Play.Click("menu", "MenuHandler.LevelClick", 3);
		Assert.Equal(3, Play.Pref("GRAND_LEVEL"));
		Assert.Equal("Loading", EngineHost.LoadedScene);
		Assert.False(music.isPlaying);
		Play.NoErrors();
	}

	[Fact]
	public void FirstRunStoresDefaultsAndSettingsSilenceClicksAndMusic()
	{
		Play.Open("Splash");
		// With no stored values, opening the menu writes 1 for unlockLevel, sound and music, and
		// starts the background music.
		Assert.Equal(1, Play.Pref("unlockLevel"));
		Assert.Equal(1, Play.Pref("gang_Sound"));
		Assert.Equal(1, Play.Pref("gang_Music"));
		Assert.True(Play.Sound.BackGroundSound.isPlaying);

		// With sound off, the later Setting and Play clicks make no click sound; the settings
		// canvas is still open after PlayClick.
		Play.Click("menu", "MenuHandler.SoundOffClick");
		Play.Click("menu", "MenuHandler.SettingClick");
		Play.Click("menu", "MenuHandler.PlayClick");
		Assert.True(Play.Get<MenuHandler>("menu").settingCanvas.enabled);
		Assert.Equal(0, Play.Pref("gang_Sound"));
		Assert.False(Play.Sound.BTSound.isPlaying);
		// Turning sound back on plays the click sound right away.
		Play.Click("menu", "MenuHandler.SoundOnClick");
		Assert.True(Play.Sound.BTSound.isPlaying);

		Play.Click("menu", "MenuHandler.MusicOffClick");
		Assert.Equal(0, Play.Pref("gang_Music"));
		Assert.False(Play.Sound.BackGroundSound.isPlaying);
		Play.Click("menu", "MenuHandler.MusicOnClick");
		Assert.True(Play.Sound.BackGroundSound.isPlaying);
		Play.NoErrors();
	}

	[Fact]
	public void FreeCoinsComeOnlyWithAnAnswerRateUsAndMoreGamesGoThroughTheAds()
	{
		Play.Open("Splash", "Total_Money", 500);
		// adscheck is static and keeps its value across tests, so it is cleared first; only a
		// successful claim sets it.
		GoogleMobileAdsDemoScript.adscheck = false;
		int ads = Play.Ads.Interstitials;
		Play.Serve("503 Service Unavailable");
		Play.Click("menu", "MenuHandler.FreeCoinsClick");
		// The click sound plays even when the coin request then fails.
		Assert.True(Play.Sound.BTSound.isPlaying);
		Play.Answered(() => false);
		Assert.Equal(500, Play.Pref("Total_Money"));
		Assert.Equal(ads, Play.Ads.Interstitials);
		Assert.False(GoogleMobileAdsDemoScript.adscheck);

		Play.Serve("200 OK");
		Play.Click("menu", "MenuHandler.FreeCoinsClick");
		Play.Answered(() => Play.Pref("Total_Money") != 500);
		Assert.Equal(600, Play.Pref("Total_Money"));
		Assert.Equal(ads + 1, Play.Ads.Interstitials);
		Assert.True(GoogleMobileAdsDemoScript.adscheck);

		// Console output is captured around the two clicks and restored in finally, so later tests
		// write to the real console even if a click throws.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			Play.Click("menu", "MenuHandler.RateUsClick");
			Play.Click("menu", "MenuHandler.MoreGamesClick");
		}
		finally
		{
			Console.SetOut(console);
		}
		// Both lines must appear, in this order, and nothing else may be written.
		Assert.Equal("Ads: would open the store page to rate the game" + Environment.NewLine
			+ "Ads: would open the store's list of more games" + Environment.NewLine, output.ToString());
		Play.NoErrors();
	}

	[Fact]
	public void JapaneseButtonRelabelsTheMenuAndHidesThePicker()
	{
		SmartLocalization.LanguageManager.Instance.ChangeLanguage("es"); // whatever an earlier run left
		Play.Open("Splash");
		// Whatever language the manager kept from an earlier run, opening the menu with no stored
		// language stores 3 and shows English.
		Assert.Equal(3, Play.Pref("Localize_Language"));
		AssertMenuIn("en-GB");
		LanguageHandler lh = Play.Get<LanguageHandler>("menu");
		Assert.False(lh.langunge.enabled);
		// LanguageClick opens the picker; JapaneseClick closes it and relabels all 19 texts.
		Play.Click("menu", "MenuHandler.LanguageClick");
		Assert.True(lh.langunge.enabled);
		Play.Click("menu", "LanguageHandler.JapaneseClick");
		Assert.False(lh.langunge.enabled);
		AssertMenuIn("ja");
		Play.NoErrors();
	}

	[Fact]
	public void ChineseButtonsCarryTheirOwnScriptIntoLoadingAndMain()
	{
		// Guard: if the two Chinese files had the same "loading" text, the loop below could not
		// tell the scripts apart.
		Assert.NotEqual(Play.Lang("zh-CHS", "loading"), Play.Lang("zh-CHT", "loading"));
		foreach (string code in new string[] { "zh-CHS", "zh-CHT" })
		{
			Play.Open("Splash");
			Play.Click("menu", code == "zh-CHS" ? "LanguageHandler.ChineseSimplifiedClick" : "LanguageHandler.ChineseTraditionalClick");
			// Level 1 is unlocked on a first run; 0.1 s reaches the Loading scene, and 11 more
			// seconds reach main.
			Play.Click("menu", "MenuHandler.LevelClick", 1);
			Play.Wait(0.1f);
			Assert.Equal(Play.Lang(code, "loading"), Play.Get<loading_lanluage>("LoadingCanvas").loadingTXT.text);
			Play.Wait(11);
			Assert.Equal("main", EngineHost.LoadedScene);
			main_lanluage ml = Play.Get<main_lanluage>("final_city");
			Assert.Equal(Play.Lang(code, "mision1"), ml.mission1TXT.text);
			Assert.Equal(Play.Lang(code, "pause"), ml.pauseTXT.text);
			Assert.Equal(Play.Lang(code, "youloss"), ml.YL_youlossTXT.text);
			Assert.Equal(Play.Lang(code, "next"), ml.lvl_nextTXT.text);
		}
		Play.NoErrors();
	}

	[Fact]
	public void LoadingCountsToHundredInTenSecondsThenOpensMain()
	{
		Play.Open("Splash");
		// Set as if the menu had left a top banner up; on the Loading scene's first frame it must
		// be swapped for the regular banner.
		Play.Ads.BannerTopShown = true; // a top banner left up by the menu
		Play.Click("menu", "MenuHandler.LevelClick", 1);
		EngineHost.Step();
		Assert.True(Play.Ads.BannerShown);
		Assert.False(Play.Ads.BannerTopShown);
		LoadingCanvas lc = Play.Get<LoadingCanvas>("LoadingCanvas");
		// shown holds the highest percentage seen so far; the 400-frame cap makes a stuck loader
		// fail instead of hang.
		int shown = 0, frames = 0;
		while (EngineHost.LoadedScene == "Loading" && frames < 400)
		{
			EngineHost.Step();
			frames++;
			// Each frame the counter either repeats its last value (empty before 1%) or shows
			// exactly the next percentage, so it never skips; at shown 37 the text is "37%" or
			// "38%" and the fill must be 0.37.
			if (lc.countertxt.text != (shown == 0 ? "" : shown + "%"))
				Assert.Equal(++shown + "%", lc.countertxt.text);
			Assert.Equal(shown / 100f, lc.LevelSCR.fillAmount, 4);
		}
		Assert.Equal(100, shown);
		Assert.Equal("main", EngineHost.LoadedScene);
		// At 30 frames a second, the count of 100 must take 285 to 330 frames, that is 9.5 to 11
		// s.
		Assert.InRange(frames / 30f, 9.5f, 11f);
		Play.NoErrors();
	}

	[Fact]
	public void StoredChoicesSurviveAReturnToTheMenu()
	{
		// Stored unlockLevel 5, music off and Localize_Language 4 must be kept on opening, which
		// gives a silent menu in Japanese.
		Play.Open("Splash", "InitMenuSet", 100, "unlockLevel", 5, "gang_Sound", 1, "gang_Music", 0,
			"InitLanguageSet", 100, "Localize_Language", 4);
		Assert.Equal(5, Play.Pref("unlockLevel"));
		Assert.Equal(0, Play.Pref("gang_Music"));
		Assert.False(Play.Sound.BackGroundSound.isPlaying);
		AssertMenuIn("ja");
		Play.NoErrors();
	}
}
