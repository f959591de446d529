// Does the engine's part: saves the menus' choices (world, then mount), lays out the scene, calls Start.
using System.Linq;
using System.Reflection;
using UnityEngine;

// Saves optional world and mount indexes from the command line, builds a scene around a fresh
// ChangeEnviroment, runs its Start, then logs which objects are shown or hidden, the camera's sky
// and the world left saved.
if (args.Length > 0) PlayerPrefs.SetInt("Enviroment", int.Parse(args[0]));
if (args.Length > 1) PlayerPrefs.SetInt("SelectedHorse", int.Parse(args[1]));
var env = Scene.Start();
Debug.Log("shown: " + Scene.Names(env, true) + "\nhidden: " + Scene.Names(env, false));
Debug.Log("sky: " + env.cameraMain.GetComponent<Skybox>().material.name + "\nworld saved: " + PlayerPrefs.GetInt("Enviroment"));

public static class Scene
{
	/// <summary>
	/// Every public GameObject field of ChangeEnviroment; Start gives each a new object named after
	/// the field, and Names keeps this order.
	/// </summary>
	static readonly FieldInfo[] objects = typeof(ChangeEnviroment).GetFields().Where(f => f.FieldType == typeof(GameObject)).ToArray();

	// gun1 is shown or hidden by its renderer.
	public static string Names(ChangeEnviroment env, bool shown) => string.Join(" ", objects.Select(f => (GameObject)f.GetValue(env))
		.Where(o => (o == env.gun1 ? o.GetComponent<MeshRenderer>().enabled : o.activeSelf) == shown).Select(o => o.name));

	public static ChangeEnviroment Start()
	{
		var env = new GameObject("ChangeEnviroment").AddComponent<ChangeEnviroment>();
		foreach (var f in objects) f.SetValue(env, new GameObject(f.Name));
		env.cameraMain.tag = "MainCamera";
		env.cameraMain.AddComponent<Camera>();
		env.cameraMain.AddComponent<Skybox>();
		env.gun1.AddComponent<MeshRenderer>();
		env.rain.SetActive(false);
		env.snow.SetActive(false);
		env.AllEnviroment = Enumerable.Range(0, 4).Select(i => new Enviroments { SkyBox = new Material { name = "SkyBox " + i } }).ToArray();
		// Only a non-public instance Start is found with these flags; otherwise GetMethod gives
		// null and Invoke throws.
		typeof(ChangeEnviroment).GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(env, null);
		return env;
	}
}
