/*
 * Checks ChangeEnviroment through the example's scene: Shown saves a world and mount, builds and
 * starts a scene, and returns the shown names, while the last test drives UpdateTerrainTexture on
 * a two-by-two, three-layer terrain.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class ChangeEnviromentTests
{
	static string Shown(int world, int mount)
	{
		PlayerPrefs.SetInt("Enviroment", world);
		PlayerPrefs.SetInt("SelectedHorse", mount);
		var env = Scene.Start();
		// Reads the world back after Start, so the sky must match the value Start left saved, such
		// as 3 after saving 4.
		Assert.Same(env.AllEnviroment[PlayerPrefs.GetInt("Enviroment")].SkyBox, env.cameraMain.GetComponent<Skybox>().material);
		return Scene.Names(env, true);
	}

	[Fact]
	public void WorldAtStartIsTheSavedOneClamped()
	{
		Assert.Equal("snow cameraMain waterfall rock terrain1", Shown(1, 2));
		Assert.Equal("cameraMain leaf waterfall rock terrain3", Shown(4, 2));
		Assert.Equal(3, PlayerPrefs.GetInt("Enviroment"));
		Assert.Equal("rain cameraMain waterfall rock terrain", Shown(-1, 2));
		Assert.Equal(0, PlayerPrefs.GetInt("Enviroment"));
	}

	[Fact]
	public void MountsGunsAtStart()
	{
		Assert.Equal("rain cameraMain waterfall rock terrain gun1 gun4", Shown(0, 3));
		Assert.Equal("rain cameraMain waterfall rock terrain gun2", Shown(0, 1));
	}

	[Fact]
	public void UpdateTerrainTextureMovesFromIntoTo()
	{
		var data = new TerrainData(2, 3);
		data.SetAlphamaps(0, 0, Cells(.6f, .3f));
		typeof(ChangeEnviroment).GetMethod("UpdateTerrainTexture", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { data, 0, 1 });
		// Layer 0 drops from .6 to 0 and layer 1 becomes .6, not .9, while layer 2 keeps .1.
		Assert.Equal(Cells(0, .6f), data.GetAlphamaps(0, 0, 2, 2));
	}

	static float[,,] Cells(float from, float to) => new float[,,] { { { from, to, .1f }, { from, to, .1f } }, { { from, to, .1f }, { from, to, .1f } } };
}
