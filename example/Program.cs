// The start: a short player that does the Unity engine host's part. It lays out each level's
// objects with blank placeholder art, then feeds the commands typed on standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	public static void Main ()
	{
		Console.Write (Start ());
		for (string line; (line = Console.ReadLine ()) != null && line != "quit";)
			Console.Write (Command (line));
	}

	//Levels in build order, the Sound object, then MainMenu
	public static string Start ()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset ();
		Engine.AddLevel ("MainMenu", () => Add (new GameObject ("Menu"), typeof(MenuScript)));
		Engine.AddLevel ("Loading", () => Add (new GameObject ("Loading"), typeof(Loading)));
		Engine.AddLevel ("Car Garage", () => {
			var garage = (CarGarage)Add (new GameObject ("Garage"), typeof(CarGarage));
			garage.GOList = Enumerable.Range (1, 6).Select (i => new GameObject ("Car" + i)).ToArray ();
		});
		Engine.AddLevel ("Tracks", () => Add (new GameObject ("Tracks"), typeof(TrackSelection)));
		Engine.AddLevel ("Settings", () => Add (new GameObject ("Settings"), typeof(SettingsButton)));
		Engine.AddLevel ("Credits", () => { });//The credits are not in this code
		foreach (var race in new[] { "CarScene", "desrt", "Map3" })//Nor is the race, but for its mini camera
			Engine.AddLevel (race, () => Add (new GameObject ("MiniCamera"), typeof(MiniCameraScript)));
		var sound = new GameObject ("Sound");
		Add (sound, typeof(Music));
		Add (sound, typeof(FXSound));
		Object.DontDestroyOnLoad (sound);
		Application.LoadLevel ("MainMenu");
		return Frames (2);
	}

	//A script on its object, its art fields filled with blank placeholders named after the field
	static Component Add (GameObject go, Type script)
	{
		var c = go.AddComponent (script);
		foreach (var f in script.GetFields ())
			if (f.FieldType.IsSubclassOf (typeof(Object))) {
				var art = typeof(Texture).IsAssignableFrom (f.FieldType) ? new Texture2D (200, 100) : (Object)Activator.CreateInstance (f.FieldType);
				art.name = f.Name;
				f.SetValue (c, art);
			}
		return c;
	}

	public static string Command (string line)
	{
		var w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		float x = 0, y = 0;
		GameObject target = null;
		if (w.Length == 3 && w[0] == "click" && float.TryParse (w[1], out x) && float.TryParse (w[2], out y)) {
			Engine.Click (x, y);
			return Frames (2);
		}
		if (w.Length == 2 && w[0] == "wait" && float.TryParse (w[1], out x))
			return Frames ((int)Math.Round (x * 60));
		if (w.Length == 3 && w[0] == "send" && (target = GameObject.Find (w[1])) != null) {
			target.SendMessage (w[2]);
			return Frames (1);
		}
		return "usage: click X Y | wait SECONDS | send OBJECT METHOD | quit\n";
	}

	//Runs frames, then prints the screen
	static string Frames (int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame ();
		var screen = new StringBuilder ("level " + Application.loadedLevelName + "\n");
		foreach (var go in Engine.objects) {
			var p = go.transform.position;
			screen.Append ($"{go.name} active={go.activeSelf} position=({p.x:0.##}, {p.y:0.##}, {p.z:0.##}) rotation={go.transform.eulerAngles.y:0.##}\n");
			foreach (var a in go.GetComponents<AudioSource> ())
				screen.Append ($"  AudioSource clip={a.clip?.name} volume={a.volume:0.###} pitch={a.pitch:0.##} loop={a.loop} playing={a.isPlaying}\n");
		}
		foreach (var d in GUI.drawn)
			screen.Append (d + "\n");
		return screen.Append ("\n").ToString ();
	}
}
