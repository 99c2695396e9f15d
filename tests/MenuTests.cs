using System.IO;
using UnityEngine;
using Xunit;

//Lavori M1–M8 dal livello "Menu" dell'esempio
public class MenuTests
{
	static void CameraOn(string board)
	{
		Vector3 at = Game.Find(board).transform.position, cam = Camera.main.transform.position;
		Game.Near(new Vector3(at.x, at.y, cam.z), cam);
	}

	static void OpenOptions()
	{
		Game.Start();
		Game.Click("Options");
		Game.Play("wait 2");
	}

	[Fact]
	public void StartGameLoadsTheGame()
	{
		Game.Start();
		Game.Click("StartGame");
		Assert.Equal("Scene", Application.loadedLevelName);
	}

	[Fact]
	public void OptionsSlidesThePanelInAndBackOut()
	{
		OpenOptions();
		Assert.Equal(Game.Find("OptionsIn").transform.position, Game.Find("OptionsMenu").transform.position);
		Assert.False(Game.Find("Options").collider.enabled || Game.Find("StartGame").collider.enabled);
		Game.Click("Back");
		Game.Play("wait 2");
		Assert.Equal(Game.Find("OptionsOut").transform.position, Game.Find("OptionsMenu").transform.position);
		Assert.True(Game.Find("Options").collider.enabled && Game.Find("StartGame").collider.enabled);
	}

	[Fact]
	public void MuteTogglesAndIsRestoredAtTheNextStart()
	{
		OpenOptions();
		Game.Click("MuteBtn");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("muted", Game.Find("MuteBtn").renderer.material.name);
		Game.Click("MuteBtn");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("notMuted", Game.Find("MuteBtn").renderer.material.name);
		Game.Click("MuteBtn");
		Game.Click("Credits");
		Assert.Equal(1, PlayerPrefs.GetInt("Mute", 0));
		AudioListener.volume = 1;
		Game.Click("Menu");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("muted", Game.Find("MuteBtn").renderer.material.name);
	}

	[Fact]
	public void SliderSetsTheVolumeUnlessMutedAndKeepsIt()
	{
		OpenOptions();
		Game.Play("click 472 204");
		Assert.Equal(0.75f, AudioListener.volume, 3);
		Game.Click("MuteBtn");
		Game.Play("click 328 204");
		Assert.Equal(0, AudioListener.volume);
		Game.Click("MuteBtn");
		Game.Click("Credits");
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("Volume", 1), 3);
		AudioListener.volume = 1;
		Game.Click("Menu");
		Game.Play("wait 0.1");
		Assert.Equal(0.25f, AudioListener.volume, 3);
	}

	[Fact]
	public void StoryPagesThroughTheBoards()
	{
		Game.Start();
		Vector3 home = Camera.main.transform.position;
		Game.Click("Story");
		Game.Play("wait 2");
		CameraOn("StoryBoard0");
		Game.Renders("BackBtn", false);
		Game.Renders("ReturnBtn", false);
		Game.Click("NextBtn");
		Game.Play("wait 2");
		Game.Click("NextBtn");
		Game.Play("wait 2");
		CameraOn("StoryBoard2");
		Game.Renders("NextBtn", false);
		Game.Click("BackBtn");
		Game.Play("wait 2");
		CameraOn("StoryBoard1");
		Game.Click("NextBtn");
		Game.Play("wait 2");
		Game.Click("ReturnBtn");
		Assert.Equal(home, Camera.main.transform.position);
	}

	[Fact]
	public void HelpSwapsTheFirstBoardsAndPutsThemBack()
	{
		Game.Start();
		Vector3 home = Camera.main.transform.position;
		Vector3 story = Game.Find("StoryBoard0").transform.position, help = Game.Find("HelpBoard0").transform.position;
		Game.Click("Help");
		Game.Play("wait 2");
		Assert.Equal(story, Game.Find("HelpBoard0").transform.position);
		CameraOn("HelpBoard0");
		Game.Click("NextBtn");
		Game.Play("wait 2");
		CameraOn("HelpBoard1");
		Game.Renders("NextBtn", false);
		Game.Click("ReturnBtn");
		Assert.Equal(story, Game.Find("StoryBoard0").transform.position);
		Assert.Equal(help, Game.Find("HelpBoard0").transform.position);
		Assert.Equal(home, Camera.main.transform.position);
	}

	[Fact]
	public void CreditsAndScoreScreensLeadBackToTheMenu()
	{
		Game.Start();
		Game.Click("Credits");
		Assert.Equal("Credits", Application.loadedLevelName);
		Game.Click("Menu");
		Game.Click("MenuScore");
		Assert.Equal("ScoreMenu", Application.loadedLevelName);
		Game.Click("Menu");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeInTheMenuQuitsAndWritesThePrefs()
	{
		Game.Start();
		File.Delete("PlayerPrefs.txt");
		Game.Play("key Escape");
		Assert.True(Engine.ended);
		Assert.Contains("Volume=1", File.ReadAllLines("PlayerPrefs.txt"));
	}
}
