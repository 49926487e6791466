/*
 * Drives the host's Step with the lines a person would type, then checks scene state through
 * GameObject.Find, AudioSource play counts and AppController's static fields. Engine, input,
 * application and game state are all static. So Begin resets the game flags before starting a
 * scene and runs one frame, letting Awake and Start run before any check, and the tests run one at
 * a time. At turns an object's world position into the pixel words that touch it, and Tap presses
 * and releases there.
 */
using System.IO;
using System.Runtime.Loader;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of shared/jobs.md, through the example's scenes and touches, then the branches they rest on.
public class JobTests {
	static void Begin (int scene){
		// Program.Begin clears only the engine's objects and coroutines, so game state left by an
		// earlier test is reset here; Application.loads is never reset, so checks on it compare
		// with a value read first.
		AppController.isSound = AppController.isMusic = true;
		AppController.Score = AppController.ItemsDone = AppController.mins = 0;
		GamePlaySound.AudioBegin = DragScrollerItems.detected = Application.quit = false;
		Application.url = null;
		Program.Begin(scene);
		Program.Step("wait 0.02");
	}

	static void Touch (params string[] lines){
		foreach (var line in lines)
			Assert.True(Program.Step(line), line);
	}

	static string At (string name){
		// Find gives null for hidden or destroyed objects, so At then throws rather than giving a
		// position.
		return Program.Pixels(GameObject.Find(name).transform.position);
	}

	static void Tap (string name){
		Touch("down " + At(name), "up");
	}

	static bool Shown (string name){
		// False both for an object inactive in its hierarchy and for one destroyed, which leaves
		// the scene list.
		return GameObject.Find(name) != null;
	}

	static AudioSource Sound (string name){
		return GameObject.Find(name).GetComponent<AudioSource>();
	}

	[Fact]
	public void J1_SplashLoadsTheMenuOnceAfterEightSeconds (){
		Begin(0);
		// 7.9 s plus Begin's frame stays short of eight; another 0.2 passes it, and the extra 5 s
		// shows the menu loads only once.
		Touch("wait 7.9");
		Assert.Equal(0, Application.loadedLevel);
		var loads = Application.loads;
		Touch("wait 0.2", "wait 5");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(loads + 1, Application.loads);
		// ExitButton is made only in scene 0, so finding it in the menu means it survived the
		// load.
		Assert.True(Shown("ExitButton"));
	}

	[Fact]
	public void J2_MenuTurnsSoundOnAndRemovesGameplayMusic (){
		Begin(3);
		// 29 is scene 3's full count, which brings up Congrates with its Menu button.
		AppController.ItemsDone = 29;
		Touch("wait 0.02");
		// Both flags are cleared so the menu is seen turning them back on.
		AppController.isSound = AppController.isMusic = false;
		Tap("Menu");
		Touch("wait 0.02");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(AppController.isSound && AppController.isMusic);
		Assert.True(MainMenuSound.SoundSource.isPlaying && MainMenuSound.SoundSource.loop);
		Assert.False(Shown("GamePlaySound") || GamePlaySound.AudioBegin);
		Tap("Level 1");
		Touch("wait 0.02");
		Assert.True(Sound("GamePlaySound").isPlaying);
	}

	[Fact]
	public void J3_SoundSwitchBothWays (){
		Begin(1);
		Tap("Settings");
		Tap("Sound");
		Assert.Equal("Sound off", GameObject.Find("Sound").GetComponent<SpriteRenderer>().sprite.name);
		Assert.False(AppController.isSound || MainMenuSound.SoundSource.isPlaying);
		Tap("Sound");
		Assert.Equal("Sound on", GameObject.Find("Sound").GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(AppController.isSound && MainMenuSound.SoundSource.isPlaying);
	}

	[Fact]
	public void J4_SettingsPanelOpensAndCloses (){
		Begin(1);
		Tap("Settings");
		Assert.True(Shown("Setting") && Shown("Sound"));
		Assert.False(Shown("Menu") || Shown("Level 1"));
		Tap("Back");
		Assert.True(Shown("Menu") && Shown("Level 1"));
		Assert.False(Shown("Setting"));
	}

	[Fact]
	public void J5_EffectsSwitchBothWaysAndClicksFollowIt (){
		Begin(1);
		Tap("Settings");
		var clicks = Sound("ClickObj").plays;
		Tap("Effects");
		Assert.Equal("Effects off", GameObject.Find("Effects").GetComponent<SpriteRenderer>().sprite.name);
		Assert.False(AppController.isMusic);
		Assert.Equal(clicks + 1, Sound("ClickObj").plays);
		Tap("Back");
		Tap("Settings");
		Tap("Effects");
		Assert.Equal("Effects on", GameObject.Find("Effects").GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(AppController.isMusic);
		// With effects off, Back, Settings and switching effects on add no click; the Back after
		// that does.
		Assert.Equal(clicks + 1, Sound("ClickObj").plays);
		Tap("Back");
		Assert.Equal(clicks + 2, Sound("ClickObj").plays);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void J6_PlayingALevelStartsItsMusicOnceIfSoundIsOn (bool sound){
		Begin(1);
		if (!sound) {
			Tap("Settings");
			Tap("Sound");
			Tap("Back");
		}
		var menuMusic = MainMenuSound.SoundSource;
		Tap("Level 3");
		Assert.Equal(4, Application.loadedLevel);
		Assert.False(menuMusic.isPlaying);
		// The ?. with == true lets a missing GamePlaySound count as silent.
		Assert.Equal(sound, Sound("GamePlaySound")?.isPlaying == true);
		// 39 is scene 4's full count, so Next appears and leads to scene 5.
		AppController.ItemsDone = 39;
		Touch("wait 0.02");
		Tap("Next");
		Touch("wait 0.02");
		Assert.Equal(5, Application.loadedLevel);
		// With sound on, the found music source must have started exactly once; with it off,
		// never.
		Assert.Equal(sound ? 1 : 0, Sound("GamePlaySound")?.plays ?? 0);
	}

	[Fact]
	public void J7_RateOpensTheStoreAndMoreOnlyClicks (){
		Begin(1);
		Tap("More");
		Assert.Null(Application.url);
		Assert.Equal(1, Sound("ClickObj").plays);
		Tap("Rate");
		Assert.Equal("market://details?id=com.PrileTro", Application.url);
	}

	[Fact]
	public void J8_ClickSoundAndDefaults (){
		// A second copy of the game's assembly in its own collectible context shows
		// AppController's starting values, which this process's copy has already had changed.
		var fresh = new AssemblyLoadContext(null, true).LoadFromAssemblyPath(typeof(AppController).Assembly.Location).GetType("AppController");
		Assert.True((bool)fresh.GetField("isSound").GetValue(null) && (bool)fresh.GetField("isMusic").GetValue(null));
		Begin(1);
		AppController.ClickSound();
		Assert.True(Sound("ClickObj").isPlaying);
	}

	[Fact]
	public void J9_AnItemPutInItsPlace (){
		Begin(2);
		Touch("down " + At("Item 1"));
		Assert.True(Shown("Outline 1"));
		Touch("move " + At("Outline 1"), "up");
		Assert.False(Shown("Item 1"));
		Assert.True(Shown("Outline 1"));
		Assert.True(GameObject.Find("Outline 1").GetComponent<SpriteRenderer>().color.a >= 1);
		Assert.Equal(10, AppController.Score);
		Assert.Equal(1, AppController.ItemsDone);
	}

	[Fact]
	public void J9_AnItemReleasedElsewhereStaysAboveTheBorder (){
		Begin(2);
		var item = GameObject.Find("Item 4");
		// Screen y 0 is world y −3.6, yet the dragged item stops at −2.
		Touch("down " + At("Item 4"), "move 600 0");
		Assert.Equal(-2, item.transform.position.y);
		Assert.Equal(3, item.GetComponent<SpriteRenderer>().sortingOrder);
		Touch("up");
		Assert.True(Shown("Item 4"));
		Assert.False(Shown("Outline 4"));
		Assert.Equal(0, AppController.Score + AppController.ItemsDone);
	}

	[Fact]
	public void J10_TrashIntoTheBin (){
		Begin(2);
		Touch("down " + At("Trash 2"), "move " + At("Bin"), "up");
		Assert.True(Sound("Bin").isPlaying);
		Assert.False(Shown("Trash 2"));
		Assert.Equal(5, AppController.Score);
		Assert.Equal(1, AppController.ItemsDone);
	}

	[Fact]
	public void J11_AStainScrubbedWithItsTool (){
		Begin(2);
		var stain = GameObject.Find("Stain 3 for Tool 1");
		Touch("down " + At("Tool 1"), "move 600 0");
		Assert.Equal(-2, GameObject.Find("Tool 1").transform.position.y);
		Touch("move " + At(stain.name), "wait 0.5");
		Assert.True(stain.GetComponent<AudioSource>().isPlaying);
		// Pixel 1240 200 is world (6, −1.6), far from the stain at cell 19, so the tool leaves it
		// for a second.
		Touch("move 1240 200", "wait 1");
		Assert.False(stain.GetComponent<AudioSource>().isPlaying);
		Assert.True(Shown(stain.name));
		Touch("move " + At(stain.name), "wait 0.6");
		Assert.False(Shown(stain.name));
		Assert.Equal(5, AppController.Score);
		Assert.Equal(1, AppController.ItemsDone);
	}

	[Fact]
	public void J12_ToolTabsAndHint (){
		Begin(2);
		Tap("Tab 2");
		Assert.True(Shown("Tool 2"));
		Assert.False(Shown("Tool 1") || Shown("Tool 3"));
		Touch("down " + At("Hint"));
		Assert.True(Shown("HintImage"));
		Touch("up");
		Assert.False(Shown("HintImage"));
	}

	[Fact]
	public void J13_ScoreShowsTheScore (){
		Begin(2);
		AppController.Score = 123;
		Touch("wait 0.02");
		Assert.Equal("123", GameObject.Find("Score").GetComponent<GUIText>().text);
	}

	[Fact]
	public void J14_TimerCountsMinutes (){
		Begin(2);
		Touch("wait 30.5");
		Assert.Equal("0 : 30", GameObject.Find("Timer").GetComponent<GUIText>().text);
		Touch("wait 28.6");
		Assert.Equal(1, AppController.mins);
		Assert.Equal("1 : 0", GameObject.Find("Timer").GetComponent<GUIText>().text);
	}

	[Theory]
	[InlineData(2, 40, 1, 500)]
	[InlineData(3, 29, 2, 300)]
	[InlineData(6, 38, 3, 0)]
	public void J15_LevelCompleteWithItsBonus (int scene, int things, int mins, int bonus){
		Begin(scene);
		var score = GameObject.Find("Score");
		// One short of the count keeps Congrates hidden; reaching it shows Congrates within two
		// frames.
		AppController.ItemsDone = things - 1;
		AppController.mins = mins;
		Touch("wait 0.02");
		Assert.False(Shown("Congrates"));
		AppController.ItemsDone = things;
		Touch("wait 0.02", "wait 0.02");
		Assert.Equal(bonus, AppController.Score);
		Assert.True(Shown("Congrates") && Sound("Congrates").isPlaying);
		Assert.False(Shown("Tool 1") || Shown("Timer") || Shown("Score"));
		Assert.Equal(scene < 6 ? 50 : 0, score.GetComponent<GUIText>().fontSize);
	}

	[Theory]
	[InlineData(2, "Next", 3)]
	[InlineData(6, "Next", 1)]
	[InlineData(4, "Quit", 4)]
	public void J16_CongratulationsButtons (int scene, string button, int loaded){
		Begin(scene);
		// The same counts Level builds, indexed by scene − 2, so Congrates comes up.
		AppController.ItemsDone = new[] { 40, 29, 39, 36, 38 }[scene - 2];
		AppController.mins = 4;
		Touch("wait 0.02");
		Tap(button);
		Assert.Equal(loaded, Application.loadedLevel);
		Assert.Equal(button == "Quit", Application.quit);
		// Only Quit leaves the minutes and the count as set, scene 4's 39; Next resets both to
		// zero.
		Assert.Equal(button == "Quit" ? 4 : 0, AppController.mins);
		Assert.Equal(button == "Quit" ? 39 : 0, AppController.ItemsDone);
	}

	[Fact]
	public void J17_BackToTheMenuResetsTheGame (){
		Begin(2);
		AppController.Score = 50;
		AppController.ItemsDone = 3;
		AppController.mins = 1;
		Tap("Back");
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(Shown("GamePlaySound") || GamePlaySound.AudioBegin);
		Assert.Equal(0, AppController.Score + AppController.ItemsDone + AppController.mins);
	}

	[Fact]
	public void J18_BackKeyTwiceWithinASecondQuits (){
		Begin(0);
		// Presses 1.1 s apart do not quit; the third, one frame after the second, does.
		Touch("back", "wait 1.1", "back");
		Assert.False(Application.quit);
		Touch("back");
		Assert.True(Application.quit);
	}

	[Fact]
	public void J19_CameraSetTo16By9 (){
		// Calls Program.Begin directly, keeping game flags from earlier tests; one frame after the
		// aspect is forced to 4:3 it is back at 16:9, where screen x 1280 maps to 0.5 × 7.2 × 16/9
		// = 6.4.
		Program.Begin(2);
		Camera.main.aspect = 4f / 3;
		Touch("wait 0.02");
		Assert.Equal(16f / 9, Camera.main.aspect, 4);
		Assert.Equal(6.4f, Camera.main.ScreenToWorldPoint(new Vector2(1280, 720)).x, 4);
	}

	[Fact]
	public void TheSamplePlaysLevel2ToTheMenu (){
		Begin(0);
		Touch(File.ReadAllLines("../../../../example/play.txt"));
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(195, AppController.Score);
		Assert.False(Shown("GamePlaySound"));
	}
}
