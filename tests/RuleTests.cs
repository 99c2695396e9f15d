using System.Linq;
using UnityEngine;
using Xunit;
using Powers = PowerUpManager.PowerUps;

//Le regole su cui stanno i lavori del livello "Scene"
public class RuleTests
{
	[Fact]
	public void SpawnerPicksOnlyByWeight()
	{
		EnemySpawner spawner = Game.LoadScene();
		int[] weights = { 0, 3, 0, 1 };
		for (int i = 0; i < 4; i++)
			spawner.enemies[i].weight = weights[i];
		spawner.spawnRate = 20;
		Game.Play("wait 5");
		string[] names = Engine.Components().OfType<Enemy>().Select(e => e.name).Distinct().OrderBy(n => n).ToArray();
		Assert.Equal(new[] { "JumpyEnemy(Clone)", "Witch(Clone)" }, names);
	}

	[Fact]
	public void SpawnerGetsHarderThenPausesAtTheEasierRate()
	{
		EnemySpawner spawner = Game.LoadScene();
		spawner.spawnRate = 1;
		spawner.getHarderRate = 1;
		spawner.getHarderSpawnAdd = 1;
		spawner.easierPauseTimeCap = 1;
		spawner.easierSpawnRate = 0.0001f;
		Game.Play("wait 4.1");
		Assert.Equal(2, spawner.spawnRate);
		int spawned = Engine.Components().OfType<Enemy>().Count();
		Game.Play("wait 0.8");
		Assert.Equal(spawned, Engine.Components().OfType<Enemy>().Count());
		Game.Play("wait 1.2");
		Assert.Equal(3, spawner.spawnRate);
	}

	[Fact]
	public void MultiplierRisesByOneOrByTwoWithDoubleMulti()
	{
		Game.Scene();
		Game.Spawn(0, 1, 5);
		Game.Spawn(0, 1, 8);
		Game.Play(Game.Up, "wait 1");
		Assert.Equal(": 15000", Game.Get<TextMesh>("Score").text);
		Assert.Equal(": 100000", Game.Get<TextMesh>("HiScore").text);
		PowerUpManager.instance.SetPower(Powers.doubleMulti);
		Game.Spawn(0, 1, 5);
		Game.Spawn(0, 1, 8);
		Game.Play(Game.Up, "wait 1");
		Assert.Equal(": 45000", Game.Get<TextMesh>("Score").text);
	}

	[Fact]
	public void RpcKillsTheWitchAndTheDivideyAtOnce()
	{
		Game.Scene(spawnerOn: true);
		PowerUpManager.instance.SetPower(Powers.rpc);
		Enemy witch = Game.Spawn(3, 1, 8);
		Game.Play(Game.Up, "wait 0.6");
		Assert.False(witch.alive);
		Game.Play("wait 2.5");
		Enemy dividey = Game.Spawn(2, 1, 8);
		Game.Play(Game.Up, "wait 1");
		Assert.False(dividey.alive);
		Assert.Single(Engine.Components().OfType<DivideyEnemy>());
	}

	[Fact]
	public void EachPowerLastsItsOwnTime()
	{
		Game.Scene();
		PowerUpManager powers = PowerUpManager.instance;
		foreach ((Powers power, float time) in new[] { (Powers.frenzy, 5f), (Powers.rpc, 10f), (Powers.doubleShot, 10f), (Powers.doubleMulti, 7f) })
		{
			powers.SetPower(power);
			Game.Play("wait " + (time - 0.1f));
			Assert.Equal(power, powers.activePower);
			Game.Play("wait 0.2");
			Assert.Equal(Powers.none, powers.activePower);
		}
	}

	[Fact]
	public void PowersChangeWhatJackThrows()
	{
		Game.Scene();
		PowerUpManager.instance.SetPower(Powers.frenzy);
		Game.Play(Game.Up, Game.Up);
		Assert.Equal(2, Game.Count("FrenzyAxe(Clone)"));
		PowerUpManager.instance.SetPower(Powers.rpc);
		Game.Play("wait 0.5", Game.Up);
		Assert.Equal(1, Game.Count("RPC(Clone)"));
		PowerUpManager.instance.SetPower(Powers.doubleShot);
		Game.Play("wait 0.5", "swipe 400 100 500 300", "wait 0.2");
		float[] x = Engine.objects.Where(o => o.name == "ChainsawBolas(Clone)").Select(o => o.transform.position.x).ToArray();
		Assert.Equal(2, x.Length);
		Assert.Equal(-x[0], x[1], 3);
	}

	[Fact]
	public void LivesNeverGoAboveAHundred()
	{
		Game.Scene();
		ScoreLifeManager.instance.RemoveLives(30);
		GUIListener gui = GUIListener.instance;
		gui.powUpButtons = new[] { gui.powUpButtons[5] };
		foreach (string lives in new[] { "lives90", "lives100" })
		{
			gui.PutPowerUp(new Vector3(400, 240, 0));
			Game.Play("click 400 240");
			Assert.Equal(lives, Game.Get<SpriteRenderer>("Lives").sprite.name);
			Assert.Equal(0, Game.Count("LifeUpBtn(Clone)"));
		}
	}

	[Fact]
	public void HiScoreIsKeptWhenNotBeaten()
	{
		Game.Scene(spawnerOn: true, hiScore: 9000);
		ScoreLifeManager.instance.AddScore(5000);
		ScoreLifeManager.instance.RemoveLives(100);
		Game.Play("wait 8");
		Assert.Equal("5000", Game.Get<TextMesh>("ScoreResult").text);
		Assert.Equal("9000", Game.Get<TextMesh>("HiScoreResult").text);
		Game.Renders("HiScoreResult", true);
		Game.Click("MenuBtn");
		Assert.Equal(9000, PlayerPrefs.GetInt("Hi-Score", 0));
	}
}
