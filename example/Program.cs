// Does the engine's part: saves the menus' choices (world, then mount), lays out the scene and calls Start.
using System.Linq;
using System.Reflection;
using UnityEngine;

if (args.Length > 0) PlayerPrefs.SetInt("Enviroment", int.Parse(args[0]));
if (args.Length > 1) PlayerPrefs.SetInt("SelectedHorse", int.Parse(args[1]));
var env = Scene.Build();
Scene.Start(env);
foreach (var o in Scene.Objects.Select(f => (GameObject)f.GetValue(env)))
    Debug.Log(o.name + ((o == env.gun1 ? o.GetComponent<MeshRenderer>().enabled : o.activeSelf) ? " shown" : " hidden"));
Debug.Log("sky: " + env.cameraMain.GetComponent<Skybox>().material?.name);
Debug.Log("world saved: " + PlayerPrefs.GetInt("Enviroment"));

public static class Scene
{
    public static readonly FieldInfo[] Objects =
        typeof(ChangeEnviroment).GetFields().Where(f => f.FieldType == typeof(GameObject)).ToArray();

    public static ChangeEnviroment Build()
    {
        var env = new GameObject("ChangeEnviroment").AddComponent<ChangeEnviroment>();
        foreach (var f in Objects) f.SetValue(env, new GameObject(f.Name));
        env.cameraMain.tag = "MainCamera";
        env.cameraMain.AddComponent<Camera>();
        env.cameraMain.AddComponent<Skybox>();
        env.gun1.AddComponent<MeshRenderer>();
        env.rain.SetActive(false);
        env.snow.SetActive(false);
        env.AllEnviroment = Enumerable.Range(0, 4)
            .Select(i => new Enviroments { SkyBox = new Material { name = "SkyBox " + i } }).ToArray();
        return env;
    }

    // As the engine does once the scene is laid out.
    public static void Start(ChangeEnviroment env) =>
        typeof(ChangeEnviroment).GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(env, null);
}
