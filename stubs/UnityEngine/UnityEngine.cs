// Stand-in for the Unity engine: only the members that ChangeEnviroment and the example use.
using System.Collections.Generic;

namespace UnityEngine;

public class Object { public string name; }
public class Texture : Object { }
/// <summary>
/// Unity's Material has no parameterless constructor and needs a shader or another material, while
/// this stub allows new Material().
/// </summary>
public class Material : Object { }

public class Component : Object
{
	public GameObject gameObject { get; internal set; }
	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}
public class Behaviour : Component { public bool enabled = true; }
public class MonoBehaviour : Behaviour { }
public class MeshRenderer : Behaviour { }
public class Skybox : Behaviour { public Material material; }

public class Camera : Behaviour
{
	static readonly List<Camera> all = new();
	public Camera() => all.Add(this);
	/// <summary>
	/// Gives the last created matching camera, where Unity returns the first enabled one tagged
	/// MainCamera.
	/// </summary>
	public static Camera main => all.FindLast(c => c.enabled && c.gameObject.activeSelf && c.gameObject.tag == "MainCamera");
}

public class GameObject : Object
{
	readonly List<Component> components = new();
	public string tag = "Untagged";
	public bool activeSelf { get; private set; } = true;
	public GameObject(string name) => this.name = name;
	public void SetActive(bool value) => activeSelf = value;
	public T AddComponent<T>() where T : Component, new()
	{
		var component = new T { gameObject = this };
		components.Add(component);
		return component;
	}
	public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
}

public static class PlayerPrefs
{
	static readonly Dictionary<string, int> ints = new();
	public static int GetInt(string key) => ints.GetValueOrDefault(key);
	public static void SetInt(string key, int value) => ints[key] = value;
}

public static class Debug { public static void Log(object message) => System.Console.WriteLine(message); }

public static class Mathf { public static float Max(float a, float b) => a > b ? a : b; }

public class TerrainData
{
	readonly float[,,] alphamaps; // [height, width, layers]
	public TerrainData(int resolution, int layers) => alphamaps = new float[resolution, resolution, layers];
	public int alphamapWidth => alphamaps.GetLength(1);
	public int alphamapHeight => alphamaps.GetLength(0);

	public float[,,] GetAlphamaps(int x, int y, int width, int height)
	{
		var map = new float[height, width, alphamaps.GetLength(2)];
		Copy(map, x, y, false);
		return map;
	}
	public void SetAlphamaps(int x, int y, float[,,] map) => Copy(map, x, y, true);

	void Copy(float[,,] map, int x, int y, bool into)
	{
		for (int i = 0; i < map.GetLength(0); i++)
			for (int j = 0; j < map.GetLength(1); j++)
				for (int layer = 0; layer < map.GetLength(2); layer++)
				{
					ref float cell = ref alphamaps[y + i, x + j, layer];
					if (into) cell = map[i, j, layer]; else map[i, j, layer] = cell;
				}
	}
}
