using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

// The engine stand-in and the game keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the host joins it: every test boots anew through the host's scene builders,
/// and fails if the game logged an error or an exception on the way.
/// </summary>
public abstract class Play : IDisposable
{
	protected Play()
	{
		Engine.Reset();
		// The player's bag is a static list that only a new process empties.
		PlayerStatas.havingItem.Clear();
		PlayerStatas.havingPhantom.Clear();
		Advertisement.ready = false;
		Advertisement.result = ShowResult.Finished;
		Screen.SetResolution(1920, 1080, false);
		Random.InitState(1);
		Scenes.Start();
		Engine.Frame();
	}

	public virtual void Dispose() => Assert.Empty(Engine.Errors);

	protected static void Wait(double seconds) => Engine.Run(seconds);

	protected static T Live<T>() where T : Object => Object.FindObjectOfType<T>();

	protected static string Scene => Application.loadedLevelName;

	protected static string Show() => Program.Show();

	// Title → Dungeon, as a player's first tap does.
	protected static void StartGame()
	{
		Wait(1);
		Program.Tap("TitleButton.StartClick");
		Wait(1);
	}

	protected static string[] Names(System.Collections.Generic.IEnumerable<Base> list) => list.Select(b => b.name).ToArray();
}
