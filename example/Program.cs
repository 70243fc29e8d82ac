// The example, not part of the game: it plays Unity's part for the scripts. It holds the build order,
// builds each scene and the bird prefabs (there are no scene or art files: textures, styles and clips
// are blanks named after their fields), does the inspector's part, runs the frames and passes the
// typed commands on as input. The tests call the same pieces.
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Program
{
	static readonly string[] Birds = { "Eagle", "Owl", "Crow", "Sparrow" };
	static int logged;

	static void Main()
	{
		Console.Write(Start());
		string line;
		while (!UnityHost.quit && (line = Console.ReadLine()) != null)
		{
			try
			{
				Console.Write(Run(line));
			}
			catch (ArgumentException e)
			{
				Console.WriteLine(e.Message);
			}
		}
	}

	// Starts the game at build index 0, with nothing saved.
	public static string Start()
	{
		UnityHost.Reset();
		logged = 0;
		UnityHost.scenes = new[] { "Loading", "Level0" }
			.Concat(Birds.SelectMany(bird => Enumerable.Range(1, 5).Select(n => bird + "Level" + n))).ToArray();
		UnityHost.builder = Build;
		foreach (string bird in Birds)
		{
			Prefab(bird + "_Bird");
		}
		foreach (string clip in new[] { "eagle", "owl", "crow", "sparrows" })
		{
			UnityHost.Register(new AudioClip { name = clip + "_background" });
		}
		Application.LoadLevel(0);
		return Run("");
	}

	// One command: its input frame (or the frames of a wait), then one more frame, repeated while
	// a frame ends by loading a scene; then what the screen shows.
	public static string Run(string command)
	{
		string[] words = command.Split(' ');
		string arg = words.Length > 1 ? words[1] : "";
		int frames = 1;
		switch (words[0])
		{
			case "click":
				Rect rect = RectField(arg);
				UnityHost.Click(rect.x + rect.width / 2, rect.y + rect.height / 2);
				break;
			case "key":
				UnityHost.Press((KeyCode)Enum.Parse(typeof(KeyCode), arg));
				break;
			case "fire":
				UnityHost.Click(Screen.width / 2, Screen.height / 2);
				break;
			case "look":
				// The mouse-look's part: the player and its children turn toward the object.
				Vector3 target = Named(arg).transform.position;
				Transform player = Named("Player").transform;
				player.LookAt(target);
				player.children.ForEach(child => child.LookAt(target));
				break;
			case "wait":
				frames = (int)Math.Round(float.Parse(arg) / UnityHost.Step);
				break;
		}
		for (int i = 0; i < frames; i++)
		{
			UnityHost.Frame();
		}
		while (UnityHost.Frame())
		{
		}
		return Show(words[0] == "objects");
	}

	// The scene's name, the last frame's GUI calls, the live objects when asked, and the log lines
	// since the last command, a repeated line once with its count.
	static string Show(bool objects)
	{
		StringBuilder text = new StringBuilder("scene " + UnityHost.scenes[Application.loadedLevel] + "\n");
		foreach (string call in UnityHost.gui)
		{
			text.Append("  " + call + "\n");
		}
		if (objects)
		{
			foreach (GameObject o in UnityHost.objects)
			{
				text.Append("  object " + o.name + " " + o.tag + " " + o.transform.position + " yaw " + Math.Round(o.transform.eulerAngles.y) + "\n");
			}
		}
		foreach (IGrouping<string, string> line in UnityHost.log.Skip(logged).GroupBy(l => l))
		{
			text.Append("  log " + line.Key + (line.Count() > 1 ? " (x" + line.Count() + ")" : "") + "\n");
		}
		logged = UnityHost.log.Count;
		return text.ToString();
	}

	static GameObject Named(string name)
	{
		GameObject o = GameObject.Find(name);
		if (!o)
		{
			throw new ArgumentException("no object " + name + " in this scene");
		}
		return o;
	}

	static Rect RectField(string name)
	{
		foreach (Component component in UnityHost.objects.SelectMany(o => o.components))
		{
			FieldInfo field = component.GetType().GetField(name);
			if (field != null && field.FieldType == typeof(Rect))
			{
				return (Rect)field.GetValue(component);
			}
		}
		throw new ArgumentException("no Rect field " + name + " in this scene");
	}

	// Builds the scene of a name: Loading, the menu, or a level.
	static void Build(string scene)
	{
		if (scene == "Loading")
		{
			Make("Loading", "Untagged", 0, 0, 0).AddComponent<Loading>();
		}
		else if (scene == "Level0")
		{
			GameObject menu = Make("Level0", "Untagged", 0, 0, 0);
			menu.AddComponent<Level0>();
			menu.AddComponent<SoundforLevels>();
			menu.AddComponent<AudioSource>().clip = new AudioClip { name = "menu_background" };
		}
		else
		{
			GameObject spawnPoints = Make("SpawnPoints", "SpawnPoints", 0, 0, 0);
			spawnPoints.AddComponent<BirdAI>();
			spawnPoints.AddComponent<LevelExit>();
			spawnPoints.AddComponent<PauseResume>();
			spawnPoints.AddComponent<ShowGameOverLevelCompleted>();
			spawnPoints.AddComponent<SoundforLevels>();
			spawnPoints.AddComponent<AudioSource>();
			spawnPoints.AddComponent<GUI_Manager>();
			spawnPoints.AddComponent<BirdsLocation>();
			for (int n = 1; n <= 9; n++)
			{
				Make("BirdSpawnPoint" + n, "Untagged", -400 + 100 * (n - 1), 150, 600).AddComponent<DrawGizmozz>();
			}
			GameObject player = Make("Player", "Player", 0, 2, 0);
			player.AddComponent<FPSInputController>();
			Make("FPSmain", "Untagged", 0, 2, 0, player.transform);
			Make("M24_Gun", "Untagged", 0, 2, 0, player.transform).AddComponent<Gun>();
			Make("Pos", "Pos", 0, 2, 0, player.transform);
			Make("MapCamera", "Untagged", 0, 0, 0).AddComponent<FollowPlayer>();
			// The desert's top is at y = 0.
			Make("Desert", "Desert", 0, -50, 0).AddComponent<BoxCollider>().size = new Vector3(100000, 100, 100000);
			GameObject enemy = Make("Enemy", "Untagged", 0, 0, 100);
			enemy.AddComponent<Animation>();
			enemy.AddComponent<Enemy>().Myself = enemy.transform;
		}
		Inspector();
	}

	static void Prefab(string name)
	{
		GameObject bird = Make(name, "BodyMain", 0, 0, 0);
		bird.AddComponent<BirdScript>();
		Rigidbody body = bird.AddComponent<Rigidbody>();
		body.isKinematic = true;
		body.useGravity = false;
		bird.AddComponent<Animation>();
		bird.AddComponent<BoxCollider>().size = new Vector3(10, 10, 10);
		Make("Plane", "Untagged", 0, 0, 0, bird.transform).AddComponent<BirdPlaneScript>();
		UnityHost.Register(bird);
	}

	static GameObject Make(string name, string tag, float x, float y, float z, Transform parent = null)
	{
		GameObject o = new GameObject(name);
		o.tag = tag;
		o.transform.position = new Vector3(x, y, z);
		if (parent)
		{
			o.transform.parent = parent;
		}
		return o;
	}

	// The inspector's part for a new scene: a public Texture2D or GUIStyle left null gets a blank one
	// named after its field, and the k-th public Rect left empty gets a 40 x 40 place of its own.
	static void Inspector()
	{
		int k = 0;
		foreach (Component component in UnityHost.objects.SelectMany(o => o.components))
		{
			foreach (FieldInfo field in component.GetType().GetFields())
			{
				object value = field.GetValue(component);
				if (field.FieldType == typeof(Texture2D) && value == null)
				{
					field.SetValue(component, new Texture2D { name = field.Name });
				}
				else if (field.FieldType == typeof(GUIStyle) && value == null)
				{
					field.SetValue(component, new GUIStyle { name = field.Name });
				}
				else if (field.FieldType == typeof(Rect) && value.Equals(new Rect()))
				{
					field.SetValue(component, new Rect(40 * (k % 32), 40 * (k / 32), 40, 40));
					k++;
				}
			}
		}
	}
}
