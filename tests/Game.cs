using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//Gioca i livelli dell'esempio come li gioca lui: comandi scritti, frame a passo fisso
static class Game
{
	public static void Start()
	{
		Engine.Quit();
		PlayerPrefs.DeleteAll();
		AudioListener.volume = 1;
		UnityEngine.Random.seed = 1;
		Host.Start();
		Host.Play("wait 0.1");
	}

	public static void Play(params string[] lines)
	{
		foreach (string line in lines)
			Host.Play(line);
	}

	public static GameObject Find(string name) { return Engine.objects.Last(o => o.name == name && o.activeInHierarchy); }
	public static T Get<T>(string name) where T : class { return Find(name).GetComponent<T>(); }
	public static int Count(string name) { return Engine.objects.Count(o => o.name == name && o.activeInHierarchy); }

	public static void Click(string name)
	{
		Vector3 s = Host.ScreenPoint(Find(name));
		Host.Play(FormattableString.Invariant($"click {s.x} {s.y}"));
	}

	public const string Up = "swipe 400 100 400 300";

	//La partita appena caricata da StartGame, prima dell'intro
	public static EnemySpawner LoadScene(int hiScore = 100000)
	{
		Start();
		PlayerPrefs.SetInt("Hi-Score", hiScore);
		Click("StartGame");
		return Get<EnemySpawner>("EnemySpawner");
	}

	//La partita dopo l'intro, con lo spawner che non spawna: i nemici li mette il test
	public static EnemySpawner Scene(bool spawnerOn = false, int hiScore = 100000)
	{
		EnemySpawner spawner = LoadScene(hiScore);
		spawner.spawnRate = 0.0001f;
		spawner.getHarderSpawnAdd = 0;
		Play(spawnerOn ? "wait 3.1" : "wait 1.1");
		return spawner;
	}

	//Un nemico sulla traccia, come lo mette lo spawner, portato a z
	public static Enemy Spawn(int kind, int track, float z, int powerUpChance = 0)
	{
		EnemySpawner spawner = Get<EnemySpawner>("EnemySpawner");
		Enemy enemy = ((GameObject)UnityEngine.Object.Instantiate(spawner.enemies[kind].enemy)).GetComponent<Enemy>();
		enemy.SetTrack(spawner.tracks[track]);
		enemy.transform.position += (z - 30) * Vector3.forward;
		enemy.powerUpChance = powerUpChance;
		return enemy;
	}

	public static void Renders(string name, bool on) { Assert.Equal(on, Find(name).renderer.enabled); }
	public static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector3.Distance(expected, actual) < 0.1f, expected + " != " + actual); }
}
