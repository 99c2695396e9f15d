using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Powers = PowerUpManager.PowerUps;

//Lavori G1–G13 e C1 dal livello "Scene" dell'esempio
public class SceneTests
{
	[Fact]
	public void IntroStartsTheSongAndJackThenTheSpawner()
	{
		Game.LoadScene();
		Game.Play("wait 0.9");
		Assert.False(Game.Get<AxeThrow>("Jack").enabled);
		Game.Play("wait 0.2");
		Animator camera = Game.Get<Animator>("Main Camera");
		Assert.True(camera.GetBool("Going in") && camera.GetBool("Move") && Game.Get<Animator>("GUI").GetBool("Move"));
		Assert.True(Game.Get<AudioSource>("Main Camera").isPlaying);
		Assert.True(Game.Get<AxeThrow>("Jack").enabled);
		Assert.False(Game.Get<EnemySpawner>("EnemySpawner").enabled);
		Game.Play("wait 2");
		Assert.True(Game.Get<EnemySpawner>("EnemySpawner").enabled);
	}

	[Fact]
	public void SpawnerLinksItsTracksAndSpawnsOnThem()
	{
		Track[] tracks = Game.LoadScene().tracks;
		Game.Play("wait 3.1");
		Assert.True(tracks[0].prev == null && tracks[0].next == tracks[1] && tracks[2].prev == tracks[1] && tracks[2].next == null);
		Game.Play("wait 2.2");
		Enemy enemy = Engine.Components().OfType<Enemy>().Single();
		Assert.Contains(tracks, t => t.start.position.x == enemy.transform.position.x);
	}

	[Fact]
	public void EnemiesWalkHopAndFollow()
	{
		Game.Scene();
		Enemy walky = Game.Spawn(0, 0, 20), jumpy = Game.Spawn(1, 2, 20);
		float top = 0;
		int landings = 0;
		for (int i = 0; i < 100; i++)
		{
			Game.Play("wait 0.02");
			float y = jumpy.transform.position.y;
			if (top > 1 && y < 0.6f) { landings++; top = 0; }
			top = System.Math.Max(top, y);
		}
		Assert.InRange(walky.transform.position.z, 13.9f, 14.1f);
		Assert.True(landings >= 2 && jumpy.transform.position.z < 14);
		Enemy leader = Game.Spawn(3, 1, 10), follower = Game.Spawn(0, 1, 11.5f);
		Game.Play("wait 0.1");
		Assert.Equal(1.9f, follower.speedH, 3);
		Object.Destroy(leader.gameObject);
		Game.Play("wait 0.1");
		Assert.Equal(3, follower.speedH);
	}

	[Fact]
	public void SwipeThrowsUnlessShortOrCoolingDown()
	{
		Game.Scene();
		Game.Play("swipe 400 100 400 150");
		Assert.Equal(0, Game.Count("ChainsawBolas(Clone)"));
		Game.Play(Game.Up);
		Assert.True(Game.Get<Animator>("Jack").GetBool("Attack"));
		Game.Play(Game.Up);
		Assert.Equal(1, Game.Count("ChainsawBolas(Clone)"));
		Game.Play("wait 0.5", Game.Up);
		Assert.Equal(2, Game.Count("ChainsawBolas(Clone)"));
		Game.Play("wait 0.1");
		Vector3 axe = Game.Find("ChainsawBolas(Clone)").transform.position;
		Assert.True(axe.x == 0 && axe.z > -1);
	}

	[Fact]
	public void AxeKillsAndScores()
	{
		Game.Scene(hiScore: 1000);
		Enemy enemy = Game.Spawn(0, 1, 5);
		Game.Play(Game.Up, "wait 0.4");
		Assert.False(enemy.alive);
		Assert.True(enemy.GetComponent<Animator>().GetBool("Dead"));
		Assert.Equal(": 5000", Game.Get<TextMesh>("Score").text);
		Assert.Equal(": 5000", Game.Get<TextMesh>("HiScore").text);
		Assert.Equal("1x5000", Game.Get<TextMesh>("Text(Clone)").text);
		Game.Play("wait 1");
		Assert.Equal(0, Game.Count("Text(Clone)"));
		Game.Play("wait 2");
		Assert.True(enemy == null);
	}

	[Fact]
	public void WitchBlocksOneAxeAndDivideySplitsBeforeDying()
	{
		Game.Scene(spawnerOn: true);
		Enemy witch = Game.Spawn(3, 1, 8);
		Game.Play(Game.Up, "wait 0.6");
		Assert.True(witch.alive && witch.GetComponent<Animator>().GetBool("Blocked"));
		Assert.Equal(0, Game.Count("ChainsawBolas(Clone)"));
		Game.Play(Game.Up, "wait 0.6");
		Assert.False(witch.alive);
		Game.Play("wait 2.5");
		Game.Spawn(2, 1, 20);
		Game.Play(Game.Up, "wait 3.5");
		DivideyEnemy[] halves = Engine.Components().OfType<DivideyEnemy>().Where(d => d.alive).ToArray();
		Assert.Equal(2, halves.Length);
		Assert.Equal(new[] { -4f, 4f }, halves.Select(d => (float)System.Math.Round(d.transform.position.x)).OrderBy(x => x));
		Assert.All(halves, d => Assert.Equal(0.75f, d.transform.localScale.y));
		Game.Play("swipe 400 100 473 300", "wait 1");
		Assert.Single(halves, d => !d.alive);
	}

	[Fact]
	public void KillDropsAPowerUpThatBlinksAndVanishes()
	{
		Game.Scene();
		Enemy enemy = Game.Spawn(0, 1, 5, 100);
		Game.Play(Game.Up, "wait 0.4");
		GameObject button = Engine.objects.Single(o => o.GetComponent<GUIPowUpBtnDecay>() != null && o.activeInHierarchy);
		Assert.Equal(Camera.main.WorldToScreenPoint(enemy.transform.position).x, Host.ScreenPoint(button).x, 2);
		Game.Play("wait 3.3");
		bool blinked = false;
		for (int i = 0; i < 20; i++, Game.Play("wait 0.02"))
			blinked |= button && !button.renderer.enabled;
		Assert.True(blinked);
		Game.Play("wait 0.3");
		Assert.True(button == null);
	}

	[Fact]
	public void PowerUpButtonSetsThePowerUntilItsTimeIsOver()
	{
		Game.Scene();
		GUIListener gui = GUIListener.instance;
		gui.powUpButtons = new[] { gui.powUpButtons[0] };
		gui.PutPowerUp(new Vector3(400, 240, 0));
		Game.Play("click 400 240");
		PowerUpManager powers = PowerUpManager.instance;
		Assert.Equal(Powers.frenzy, powers.activePower);
		Assert.Equal(powers.transform, Game.Find("FrenzyBtn(Clone)").transform.parent);
		Assert.True(Game.Get<Animator>("Jack").GetBool("Frenzy") && Game.Get<AudioSource>("Jack").isPlaying);
		Game.Play("wait 2.5");
		Assert.InRange(powers.powerBar.transform.localScale.z, 0.45f, 0.55f);
		Game.Play("wait 2.6");
		Assert.Equal(Powers.none, powers.activePower);
		Assert.False(Game.Get<Animator>("Jack").GetBool("Frenzy"));
	}

	[Fact]
	public void BeaverHordeSweepsEachTrackOncePerGrant()
	{
		Game.Scene(spawnerOn: true);
		GUIListener gui = GUIListener.instance;
		gui.powUpButtons = new[] { gui.powUpButtons[4] };
		gui.PutPowerUp(new Vector3(400, 240, 0));
		Game.Play("click 400 240");
		Assert.Equal("beaver", Game.Find("BeaverHordeBtn").renderer.material.name);
		Game.Click("PauseBtn");
		Game.Click("BeaverHordeBtn");
		Assert.Equal(0, Game.Count("Beaver(Clone)"));
		Game.Click("PauseBtn");
		Enemy enemy = Game.Spawn(0, 0, 3);
		Game.Click("BeaverHordeBtn");
		Assert.Equal(3, Game.Count("Beaver(Clone)"));
		Assert.Equal("beaverGray", Game.Find("BeaverHordeBtn").renderer.material.name);
		Game.Play("wait 0.5");
		Assert.False(enemy.alive);
		Assert.Equal(": 2500", Game.Get<TextMesh>("Score").text);
		Game.Click("BeaverHordeBtn");
		Assert.Equal(3, Game.Count("Beaver(Clone)"));
		Game.Play("wait 5");
		Assert.Equal(0, Game.Count("Beaver(Clone)"));
	}

	[Fact]
	public void EnemyAtTheLaneEndHurtsAndStandsInTheHouse()
	{
		Game.Scene(spawnerOn: true);
		GameObject tree = Game.Spawn(0, 0, 1).gameObject;
		Game.Play("wait 0.5");
		Assert.Equal("lives95", Game.Get<SpriteRenderer>("Lives").sprite.name);
		Assert.True(Game.Get<Animator>("Lives").GetBool("Focus") && Game.Get<Animator>("GUI").GetBool("Hit"));
		Game.Near(Game.Find("TreePlace0").transform.position, tree.transform.position);
		Assert.Null(tree.GetComponent<Enemy>());
		Game.Find("House").GetComponent<HouseLives>().usedSpace = 4;
		GameObject late = Game.Spawn(0, 0, 1).gameObject;
		Game.Play("wait 0.5");
		Assert.True(late == null);
		Assert.Equal("lives90", Game.Get<SpriteRenderer>("Lives").sprite.name);
	}

	[Fact]
	public void LosingStopsTheGameAndShowsANewHiScore()
	{
		Game.Scene(spawnerOn: true, hiScore: 1000);
		ScoreLifeManager.instance.AddScore(5000);
		Game.Spawn(0, 0, 1).damage = 100;
		Game.Play("wait 0.4");
		AudioSource song = Game.Get<AudioSource>("Main Camera");
		Assert.True(PauseMaster.instance.paused && song.isPlaying && song.pitch < 1);
		Game.Play("wait 3");
		Assert.False(song.isPlaying);
		Game.Play("wait 1");
		Assert.Equal("1000", Game.Get<TextMesh>("HiScoreResult").text);
		Assert.InRange(int.Parse(Game.Get<TextMesh>("ScoreResult").text), 1, 4999);
		Game.Play("wait 3");
		Assert.Equal("5000", Game.Get<TextMesh>("ScoreResult").text);
		Assert.Equal("5000", Game.Get<TextMesh>("HiScoreResult").text);
		bool blinked = false;
		for (int i = 0; i < 20; i++, Game.Play("wait 0.02"))
			blinked |= !Game.Find("HiScoreResult").renderer.enabled;
		Assert.True(blinked);
		Game.Click("MenuBtn");
		Assert.Equal(5000, PlayerPrefs.GetInt("Hi-Score", 0));
	}

	[Fact]
	public void PauseFreezesEverythingUntilClickedAgain()
	{
		EnemySpawner spawner = Game.Scene(spawnerOn: true);
		Enemy walky = Game.Spawn(0, 1, 20), jumpy = Game.Spawn(1, 2, 20);
		PowerUpManager.instance.SetPower(Powers.frenzy);
		Game.Play("wait 0.3");
		Game.Click("PauseBtn");
		Vector3 at = walky.transform.position;
		Game.Play("wait 2");
		Assert.True(PauseMaster.instance.paused && !spawner.enabled && jumpy.rigidbody.isKinematic);
		Assert.True(walky.transform.position == at && walky.GetComponent<Animator>().speed == 0);
		Assert.False(Game.Get<AudioSource>("Jack").isPlaying);
		Game.Renders("Darkener", true);
		Assert.Equal(Game.Find("OptionsIn").transform.position, Game.Find("OptionsPanel").transform.position);
		Game.Click("PauseBtn");
		Game.Play("wait 2");
		Assert.True(!PauseMaster.instance.paused && spawner.enabled && !jumpy.rigidbody.isKinematic);
		Assert.True(walky.transform.position.z < at.z && walky.GetComponent<Animator>().speed == 1);
		Game.Renders("Darkener", false);
		Assert.Equal(Game.Find("OptionsOut").transform.position, Game.Find("OptionsPanel").transform.position);
	}

	[Fact]
	public void EscapeOrBlurPausesWithThePanelInAtOnce()
	{
		Game.Scene();
		foreach (string command in new[] { "key Escape", "blur" })
		{
			Game.Play(command);
			Assert.True(PauseMaster.instance.paused);
			Assert.Equal(Game.Find("OptionsIn").transform.position, Game.Find("OptionsPanel").transform.position);
			Game.Click("PauseBtn");
			Game.Play("wait 2");
		}
	}

	[Fact]
	public void AxesAreDestroyedBeyondTheTracks()
	{
		Game.Scene();
		Game.Play(Game.Up, "wait 2.5");
		Assert.Equal(1, Game.Count("ChainsawBolas(Clone)"));
		Game.Play("wait 0.5");
		Assert.Equal(0, Game.Count("ChainsawBolas(Clone)"));
	}

	[Fact]
	public void AnimControlPlaysTheRealClipOrLogsTheObject()
	{
		Game.Scene();
		GameObject jack = Game.Find("Jack");
		Animation animation = jack.AddComponent<Animation>();
		AnimationClip clip = new AnimationClip();
		animation.AddClip(clip, "jack_throw");
		AnimControl control = jack.AddComponent<AnimControl>();
		control.animations = new[] { new AnimControl.AnimPseudonim { animName = "Throw", animRealName = "jack_throw" } };
		control.StartAnimation("Throw");
		Assert.True(animation.clip == clip && animation.isPlaying);
		TextWriter error = System.Console.Error;
		StringWriter log = new StringWriter();
		System.Console.SetError(log);
		control.StartAnimation("Jump");
		System.Console.SetError(error);
		Assert.Contains("Jump not present in Jack", log.ToString());
	}
}
