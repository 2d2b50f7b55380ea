// The game's scenes, built in code in build order (there are no scene files), and the helpers their builders share.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static partial class Scenes
{
	/// <summary>
	/// Registers each builder with EngineLoop under the name the game loads that scene by.
	/// </summary>
	public static void Register()
	{
		Scene("Loading", Loading);
		Scene("Home", Home);
		Scene("GarageScene", GarageScene);
		Scene("missionScene", MissionScene);
		Scene("level all", LevelAll);
		Scene("freemode", Freemode);
		Scene("Play2", Play2);
	}

	// Objects kept from the last scene (DontDestroyOnLoad) are not the new scene's to fill.
	static HashSet<GameObject> kept = new HashSet<GameObject>();

	/// <summary>
	/// Snapshots every object alive before the build into kept, so Fill leaves objects carried over
	/// from the previous scene alone.
	/// </summary>
	static void Scene(string name, Action build)
	{
		EngineLoop.AddScene(name, () => { kept = EngineLoop.AllObjects.ToHashSet(); build(); });
	}

	static GameObject Obj(string name, GameObject parent = null, string tag = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		if (tag != null) go.tag = tag;
		return go;
	}

	static T Add<T>(string name, GameObject parent = null, string tag = null) where T : Component
	{
		return Obj(name, parent, tag).AddComponent<T>();
	}

	static void Off(params GameObject[] objs)
	{
		foreach (var go in objs) go.SetActive(false);
	}

	// The music picker: the chosen song plays on MusicSelection, which is the picker's source too.
	static void MusicPicker(GameObject canvas, GameObject notice, params string[] songNames)
	{
		// MusicSelection has no parent and stays at the scene root; player and songs both point at
		// it.
		var selection = Add<AudioSource>("MusicSelection");
		var player = Add<MusicPlaySR>("MusicPlaySR", canvas);
		player.soundPlayer = selection;
		player.textcanvas = notice;
		var songs = Add<LoadedSongs>("LoadedSongs", canvas);
		songs.playersong = selection;
		// With a null owner Make can only reach its asset branch: AudioClip is no component, so
		// each name yields a new empty clip carrying that name.
		songs.songs1 = songNames.Select(n => (AudioClip)Make(null, typeof(AudioClip), n)).ToArray();
		// Four null slots each; Fill later gives every slot a child of LoadedSongs, e.g. songTxt0
		// to songTxt3, each holding a new Text.
		songs.songTxt = new Text[4]; songs.SingerTxt = new Text[4]; songs.BtnTxt = new Text[4];
		songs.img = new Image[4]; songs.imgBase = new Image[4];
		var close = Add<CloseBtn>("CloseBtn", canvas);
		close.m_YourFirstButton = close.gameObject.AddComponent<Button>(); // CloseBtn hands it to the manager as it starts
		var reset = Add<ResetBtn>("ResetBtn", canvas);
		reset.m_YourFirstButton = reset.gameObject.AddComponent<Button>();
		Add<GracesGames.SimpleFileBrowser.Scripts.DemoCaller>("DemoCaller", canvas);
	}

	static readonly Assembly Game = typeof(MainMenu).Assembly;

	// Fills every serialized reference that the builder left empty, as the scene file would hold it.
	static void Fill()
	{
		// Both lists are built before any field is filled, so objects Make creates are not scanned
		// themselves; the loop below walks base types while they stay in the game's assembly.
		var scripts = EngineLoop.AllObjects.Where(go => !kept.Contains(go)).ToList().SelectMany(go => go.GetComponents<MonoBehaviour>())
			.Where(c => c != null && c.GetType().Assembly == Game).ToList();
		foreach (var script in scripts)
			for (var t = script.GetType(); t != null && t.Assembly == Game; t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Follows Unity's serialization rules: readonly, [NonSerialized] and private
					// fields without [SerializeField] are skipped.
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
					FillField(script, f);
				}
	}

	static void FillField(MonoBehaviour owner, FieldInfo f)
	{
		var type = f.FieldType;
		var value = f.GetValue(owner);
		if (type == typeof(string)) { if (value == null) f.SetValue(owner, ""); return; }
		if (type.IsArray && Fillable(type.GetElementType()))
		{
			// A null array becomes an empty one, so nothing is made for it; only existing null
			// elements are filled, named by field name plus index.
			var array = (Array)value ?? Array.CreateInstance(type.GetElementType(), 0);
			for (int i = 0; i < array.Length; i++)
				if ((Object)array.GetValue(i) == null) array.SetValue(Make(owner, type.GetElementType(), f.Name + i), i);
			f.SetValue(owner, array);
			return;
		}
		if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) && Fillable(type.GetGenericArguments()[0]))
		{
			// A null list becomes an empty list; elements of an existing list are left as they
			// are.
			if (value == null) f.SetValue(owner, Activator.CreateInstance(type));
			return;
		}
		if (Fillable(type) && (Object)value == null) f.SetValue(owner, Make(owner, type, f.Name));
	}

	static bool Fillable(Type t) => typeof(Object).IsAssignableFrom(t);

	/// <summary>
	/// Game scripts are never created: the first one of that type on any object, kept ones
	/// included, is reused, or null if none.
	/// </summary>
	static Object Make(MonoBehaviour owner, Type type, string name)
	{
		if (type.Assembly == Game)
			return EngineLoop.AllObjects.Select(go => go.GetComponent(type)).FirstOrDefault(c => c != null);
		if (type == typeof(GameObject)) return Obj(name, owner.gameObject);
		if (type.IsAbstract) return null;
		// Transform cannot be added as a component, so a new child's own transform is returned.
		if (type == typeof(Transform)) return Obj(name, owner.gameObject).transform;
		if (typeof(Component).IsAssignableFrom(type)) return Obj(name, owner.gameObject).AddComponent(type);
		var asset = (Object)Activator.CreateInstance(type, true);
		asset.name = name;
		return asset;
	}
}
