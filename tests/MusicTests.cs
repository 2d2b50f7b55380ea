/*
 * Checks the music picker in the city level (Play2) and in both mountain scenes. Opening the
 * picker pauses the background music, built-in songs play on a separate MusicSelection source, and
 * a sound file picked from disk is loaded, plays a moment later and is handed to the level's play
 * button. Each test instance writes its WAV files into its own temporary folder, which Dispose
 * deletes. City and Mountain bring each scene up with its prefs before the picker is tapped.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MusicTests : IDisposable
{
	/// <summary>
	/// A fresh GUID per instance gives each test its own folder, since xUnit builds a new class
	/// instance for every test.
	/// </summary>
	readonly string folder = Path.Combine(Path.GetTempPath(), "music-" + Guid.NewGuid().ToString("N"));

	public void Dispose() { if (Directory.Exists(folder)) Directory.Delete(folder, true); }

	// A real 0.1 s mono 8 kHz 16-bit WAV file, as the player's own song.
	string Song(string name)
	{
		Directory.CreateDirectory(folder);
		// 800 samples of 2 bytes give 1600 data bytes, and the RIFF size is 36 header bytes plus
		// that.
		int samples = 800, data = samples * 2;
		var w = new BinaryWriter(new MemoryStream());
		w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + data); w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
		// The format chunk gives size 16, PCM (1), one channel, 8000 Hz, 16000 bytes a second
		// (8000 × 2), and 2 bytes a frame at 16 bits.
		w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
		w.Write(Encoding.ASCII.GetBytes("data")); w.Write(data);
		// A sine with amplitude 8000 stays inside the 16-bit range.
		for (int i = 0; i < samples; i++) w.Write((short)(Math.Sin(i * 0.3) * 8000));
		string path = Path.Combine(folder, name);
		File.WriteAllBytes(path, ((MemoryStream)w.BaseStream).ToArray());
		return path;
	}

	static AudioSource Bg => Game.Find("Music").GetComponent<AudioSource>();
	static AudioSource Selection => Game.Find("MusicSelection").GetComponent<AudioSource>();

	static LevelManager City()
	{
		Game.Start("Play2", ("CityMode", 1), ("ArrivalHelp", 1));
		Bg.Play(); // the menu music carried over from Home
		return LevelManager.StaticInstance;
	}

	static void Mountain(string scene, string mode)
	{
		Game.Reset();
		PlayerPrefs.SetInt("CityMode", 5);
		PlayerPrefs.SetString("MODE", mode);
		if (scene == "level all")
		{
			Game.Load("missionScene");
			Game.Run("tap level.level1", "tap level.NO", "frames 2");
		}
		else
		{
			Game.Load(scene);
			Game.Run("frames 2");
		}
	}

	/// <summary>
	/// Builds a tap on the Button.onClick of the object carrying T, in the form "tap
	/// &lt;name&gt;/Button.onClick".
	/// </summary>
	static string Click<T>() where T : Component => "tap " + Game.Get<T>().name + "/Button.onClick";

	[Fact]
	public void PickerOpensOverPausedMusicAndClosesBackToIt()
	{
		var lm = City();
		// In the city, the picker stops the background music, takes control away from the player
		// and hides the AI zone cars; closing without a choice restores all of this.
		Game.Run("tap LevelManager.musicWork");
		Assert.True(lm.musicCanvas.activeSelf);
		Assert.False(Bg.isPlaying);
		Assert.False(lm.PlayerSrObj.canControl);
		Assert.False(lm.carAIZone1[0].activeSelf);
		Game.Run("tap LevelManager.musicBAcktoGamePlay");
		Assert.False(lm.musicCanvas.activeSelf || lm.playpause.activeSelf);
		Assert.True(Bg.isPlaying && lm.PlayerSrObj.canControl);
		// With a built-in song chosen, closing leaves the background music off and shows the
		// play/pause control.
		Game.Run("tap LevelManager.musicWork", "tap LoadedSongs.PlaySongs1 play1", "tap LevelManager.musicBAcktoGamePlay");
		Assert.True(!Bg.isPlaying && lm.playpause.activeSelf); // a chosen song plays instead

		Mountain("level all", "Challange");
		var mm = MountainLevelManager._levelManagerInstance;
		Bg.Play();
		Game.Run("tap MountainLevelManager.musicWork");
		Assert.True(mm.musicCanvas.activeSelf);
		Assert.False(Bg.isPlaying || mm.playerscript.canControl);
		Game.Run("tap MountainLevelManager.musicBAcktoGamePlay");
		Assert.True(Bg.isPlaying && !mm.musicCanvas.activeSelf);
		Game.Run("tap MountainLevelManager.musicWork", "tap LoadedSongs.PlaySongs1 play1", "tap MountainLevelManager.musicBAcktoGamePlay");
		Assert.True(!Bg.isPlaying && mm.playpause.activeSelf);
	}

	[Fact]
	public void BuiltInSongsPlaySwitchAndPause()
	{
		City();
		Game.Run("tap LevelManager.musicWork");
		var songs = Game.Get<LoadedSongs>();
		// Labels come from the clip names. play2 selects index 1, because button names count from
		// 1 and the arrays from 0.
		Assert.Equal(songs.songs1[1].name, songs.songTxt[1].text);
		Game.Run("tap LoadedSongs.PlaySongs1 play2");
		Assert.Same(songs.songs1[1], Selection.clip);
		Assert.True(Selection.isPlaying);
		Assert.Same(songs.pause, songs.img[1].sprite);
		Assert.Same(songs.selectedGreen, songs.imgBase[1].sprite);
		// Choosing another song resets the previous song's icon to play, and tapping the playing
		// song again stops it and greys its base.
		Game.Run("tap LoadedSongs.PlaySongs1 play4");
		Assert.Same(songs.songs1[3], Selection.clip);
		Assert.Same(songs.play, songs.img[1].sprite);
		Assert.Same(songs.selectedGreen, songs.imgBase[3].sprite);
		Game.Run("tap LoadedSongs.PlaySongs1 play4");
		Assert.False(Selection.isPlaying);
		Assert.Same(songs.UnselectedGrey, songs.imgBase[3].sprite);
	}

	[Fact]
	public void OwnSongLoadsPlaysAndHandsOverToTheLevel()
	{
		var lm = City();
		string song = Song("my song.wav");
		// After 1.1 s the picker asks, and "answer never" stores neverask 1 before the path button
		// is tapped.
		Game.Run("tap LevelManager.musicWork", "wait 1.1", "answer never", "tap MusicPlaySR.SetMusicPath1");
		Assert.True(lm.textcanvas.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("neverask"));
		// The picked file's name is saved as MusicName and becomes the clip name, and the level's
		// play button becomes the close button's first selection.
		Game.Run("tap DemoCaller.OnFileSelected " + song);
		Assert.Equal("my song.wav", PlayerPrefs.GetString("MusicName"));
		Assert.Equal("my song.wav", Selection.clip.name);
		Assert.Same(lm.playmusicBtn, Game.Get<CloseBtn>().m_YourFirstButton);
		Assert.True(lm.playmusicBtn.interactable);
		// Playback begins about two seconds after the file is picked: not yet at 1.9 s, but by 2.1
		// s.
		Game.Run("wait 1.9");
		Assert.False(Selection.isPlaying);
		Game.Run("wait 0.2");
		Assert.True(Selection.isPlaying);
		// Closing after the pause menu resets the time scale to 1 and hands the song to the level.
		Game.Run("tap LevelManager.PauseMenu1", Click<CloseBtn>()); // time stopped, then play
		Assert.False(lm.musicCanvas.activeSelf || Bg.isPlaying);
		Assert.True(lm.loadingMusicObj.activeSelf && lm.playpause.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		// playpauseSelection toggles the song and swaps the button's sprite between play and
		// pause.
		Game.Run("tap LevelManager.playpauseSelection");
		Assert.False(Selection.isPlaying);
		Assert.Same(lm.play, lm.playpauseBtn.sprite);
		Game.Run("tap LevelManager.playpauseSelection");
		Assert.True(Selection.isPlaying);
		Assert.Same(lm.pause, lm.playpauseBtn.sprite);
		// Opening the file picker again saves the last path as prevpath.
		Game.Run("tap MusicPlaySR.SetMusicPath1");
		Assert.Equal(song, PlayerPrefs.GetString("prevpath"));
	}

	[Fact]
	public void ResetClearsTheChoiceForTheLevel()
	{
		var lm = City();
		Game.Run("tap LevelManager.musicWork", "wait 1.1", "answer never", "tap MusicPlaySR.SetMusicPath1", "tap DemoCaller.OnFileSelected " + Song("a.wav"));
		Assert.True(lm.textcanvas.activeSelf && lm.playmusicBtn.interactable);
		// Reset empties path and disables play, so a later close starts nothing.
		Game.Run(Click<ResetBtn>());
		Assert.Equal("", PlayerPrefs.GetString("path"));
		Assert.False(lm.playmusicBtn.interactable || lm.textcanvas.activeSelf || lm.musciSRObj.isfilecloseed);
		Game.Run("wait 2.5", Click<CloseBtn>());
		Assert.False(Selection.isPlaying || lm.loadingMusicObj.activeSelf);
	}

	[Fact]
	public void AFileThatIsNotSoundIsNotPlayed()
	{
		var lm = City();
		string fake = Song("fake.mp3");
		// The file is overwritten with text, so nothing plays and no play/pause control appears.
		File.WriteAllText(fake, "not a song");
		Game.Run("tap LevelManager.musicWork", "wait 1.1", "tap DemoCaller.OnFileSelected " + fake, "wait 2.1", "tap LevelManager.musicBAcktoGamePlay");
		Assert.False(Selection.isPlaying || lm.playpause.activeSelf);
	}

	// The play and reset buttons reach the mountain manager of the scene's MODE.
	[Theory]
	[InlineData("level all", "Challange")]
	[InlineData("freemode", "Free")]
	public void MountainScenesHandTheButtonsToTheirManager(string scene, string mode)
	{
		Mountain(scene, mode);
		var mm = MountainLevelManager._levelManagerInstance;
		Game.Run("tap MountainLevelManager.musicWork", "wait 1.1", "tap DemoCaller.OnFileSelected " + Song("b.wav"));
		// In free mode the play button and loading object belong to FreeModeManeger; otherwise
		// they belong to the mountain manager.
		Button Play() => mode == "Free" ? FreeModeManeger._Instance.playmusicBtn : mm.playmusicBtn;
		GameObject Loading() => mode == "Free" ? FreeModeManeger._Instance.loadingMusicObj : mm.loadingMusicObj;
		Assert.Same(Game.Get<CloseBtn>().m_YourFirstButton, Play());
		Assert.True(Play().interactable);
		Bg.Play();
		Game.Run(Click<CloseBtn>());
		Assert.True(Loading().activeSelf && mm.playpause.activeSelf);
		Assert.False(mm.musicCanvas.activeSelf || Bg.isPlaying);
		Assert.Same(Game.Get<LoadedSongs>().play, Game.Get<LoadedSongs>().img[0].sprite);
		// Reset from the reopened picker disables the play button and empties path.
		Game.Run("tap MountainLevelManager.musicWork", Click<ResetBtn>());
		Assert.False(Play().interactable);
		Assert.Equal("", PlayerPrefs.GetString("path"));
	}
}
