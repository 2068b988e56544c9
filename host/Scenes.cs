// The scenes that the code loads by name, built in code from the project's real classes with the
// objects, tags, names and links that the scripts look up (one file a scene), and the small kit
// the builders share.
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene("Splash", BuildSplash);
		Engine.RegisterScene("Menus", BuildMenus);
		Engine.RegisterScene(Constants.SceneName.Loading, BuildLoading);
		Engine.RegisterScene(Constants.SceneName.Gameplay, BuildEnv);
		SpawnSeaAir();
		SpawnWeapons();
		SpawnView();
	}

	/// <summary>A new object, optionally under a parent, tagged, and with components.</summary>
	public static GameObject Obj(string name, Transform parent = null, string tag = null, params System.Type[] components)
	{
		var go = new GameObject(name, components);
		if (parent != null) go.transform.SetParent(parent, false);
		if (tag != null) go.tag = tag;
		return go;
	}

	public static T Add<T>(string name, Transform parent = null, string tag = null) where T : Component
	{
		return Obj(name, parent, tag).AddComponent<T>();
	}

	public static GameObject Hidden(GameObject go) { go.SetActive(false); return go; }

	/// <summary>A 2D Toolkit button (collider and tk2dUIItem) that sends `method` to `target` when tapped.</summary>
	public static tk2dUIItem Button(string name, Transform parent, GameObject target = null, string method = null)
	{
		GameObject go = Obj(name, parent, null, typeof(BoxCollider));
		var item = go.AddComponent<tk2dUIItem>();
		item.messageTarget = target;
		item.messageMethod = method;
		return item;
	}

	public static TextMesh Text(string name, Transform parent, string text = "0")
	{
		var t = Add<TextMesh>(name, parent);
		t.text = text;
		return t;
	}
}
