/*
 * Checks the path from launch to the first dungeon screen: the title's white overlay fading out,
 * the data object kept across scenes, the starting bag and assets, screen-fit scaling, the sound
 * sources and the numbered debug lines. Effect is looked up again on each read from the object
 * named DontDestroyData(Clone), which holds the white and black fade images.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class BootTests : Play
{
	static Effect Effect => GameObject.Find("DontDestroyData(Clone)").GetComponent<Effect>();

	[Fact]
	public void BootKeepsOneDataObjectAndTheTitleFadesInFromWhite()
	{
		Assert.Equal("Title", Scene);
		Image white = Effect.white;
		// The white overlay starts fully opaque and is fully clear 1.5 s later.
		Assert.Equal(1f, white.color.a, 3);
		Wait(1.5);
		Assert.Equal(0f, white.color.a, 3);
		StartGame();
		// After the scene change there is still a single SystemData, and the fade image is the
		// same instance, so the data object was kept and not created again.
		Assert.Single(Object.FindObjectsOfType<SystemData>());
		Assert.Same(white, Effect.white);
	}

	[Fact]
	public void StartClickFillsTheBagAndBothAssetsThenFadesIntoTheDungeon()
	{
		Wait(1);
		Program.Tap("TitleButton.StartClick");
		Wait(0.2);
		// 0.2 s into the fade to black, alpha lies between 0.3 and 0.9, and the Dungeon scene is
		// loaded by 1 s.
		Assert.InRange(Effect.black.color.a, 0.3f, 0.9f);
		Wait(0.8);
		Assert.Equal("Dungeon", Scene);
		string screen = Show();
		Assert.Contains("stamina: 20\nstaminaSlash: /20\ndepth: 0\n", screen);
		Assert.Equal(new[] { "おにぎり", "雀のなみだ" }, Names(PlayerStatas.HavingItemGet()));
		Assert.Equal(new[] { "白樺の木の枝", "ペンペン草", "ビニール袋", "カラスの羽", "ＢＢ弾", "ブリーフ" }, Names(PlayerStatas.HavingPhantomGet()));
		Asset main = PlayerStatas.mainAsset, sub = PlayerStatas.subAsset;
		Assert.Equal(new[] { "白樺の木の枝", "ペンペン草", "ビニール袋", "カラスの羽", "ＢＢ弾", "ブリーフ" },
			Names(new Base[] { main.high, main.middle, main.low, sub.high, sub.middle, sub.low }));
		Assert.Equal((5, 2, 2), (main.processTotal.fight, main.processTotal.patience, main.processTotal.enlightenment));
		Assert.Equal((4, 3, 1, 3), (sub.processTotal.dream, sub.processTotal.gravitation, sub.processTotal.patience, sub.processTotal.enlightenment));
	}

	// The ScaleChange scripts shrink their targets to the camera's extent, and never grow them.
	[Fact]
	public void ScreenFitShrinksToNarrowerScreensOnly()
	{
		// At the starting resolution the title's first target keeps its scale of 1.
		Assert.Equal(new Vector3(1, 1, 0), Live<ScaleChange>().scaleChangeTarget[0].transform.localScale);
		Screen.SetResolution(1024, 768, false);
		StartGame();
		Vector3 scale = Live<DungeonScaleChange>().backAndPlate.transform.localScale;
		// At 1024×768 the expected x scale is 5 × 4/3 / 7.5, about 0.889, which is the 4:3 aspect
		// ratio times 5 over 7.5; y stays 1, so only the width is fitted.
		Assert.Equal(5 * 4 / 3f / 7.5f, scale.x, 4);
		Assert.Equal(1f, scale.y);
	}

	[Fact]
	public void SoundsPlayTheirSourcesAndDebugLinesAreNumbered()
	{
		StartGame();
		Assert.True(Sounds.loadAudio.isPlaying);
		Assert.True(Sounds.loadAudio.loop);
		Assert.Contains(Object.FindObjectsOfType<AudioSource>(), s => s.clip.name == "selectC" && s.isPlaying);
		Assert.DoesNotContain(Object.FindObjectsOfType<AudioSource>(), s => s.clip.name == "error" && s.isPlaying);

		TextWriter console = Console.Out;
		var log = new StringWriter();
		// Console output is captured only around the two DDD calls and then restored.
		Console.SetOut(log);
		OOO.DDD();
		OOO.DDD("深さ", 3f);
		Console.SetOut(console);
		Match lines = Regex.Match(log.ToString(), @"^デバックが通ります(\d+)回目\r?\nデバックが通ります(\d+)回目  引数表示：深さ～3\r?\n$");
		Assert.True(lines.Success, log.ToString());
		// The counter carries over between calls, so the second line's number is one more than the
		// first's, whatever earlier calls left it at.
		Assert.Equal(int.Parse(lines.Groups[1].Value) + 1, int.Parse(lines.Groups[2].Value));
	}
}
