/*
 * Runs the game without a screen, driven by text commands. The constructor resets Engine and sends
 * its log to the given writer. Start loads the first scene and runs one frame. Each Execute call
 * turns one command line into pointer events, a swipe, a tilt, a contact or a wait. Because the
 * static constructor's sceneLoaded hook builds every loaded scene through the latest Host's
 * SceneTable, a Host must exist before any scene loads.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>Unity's part: loads and composes the scenes, runs the frames and passes the player's commands on.</summary>
public class Host
{
	static Host current;
	readonly TextWriter output;
	readonly SceneTable table = new SceneTable();

	/// <summary>
	/// current is the most recently constructed Host, so only its table composes scenes.
	/// </summary>
	static Host() => SceneManager.sceneLoaded += (scene, mode) => current.table.Compose(scene.name);

	public Host(TextWriter output)
	{
		this.output = output;
		// This is set before anything can load a scene, because the sceneLoaded hook reads
		// current.
		current = this;
		Engine.Reset();
		Engine.Log = output.WriteLine;
		// Objects created on demand get the rows that the active scene's table gives their name.
		Engine.Compose = go => table.Decorate(go, SceneManager.GetActiveScene().name);
	}

	/// <summary>What the phone would tell: --platform, --language, --device; and --prefs, the preferences file.</summary>
	public bool SetOption(string name, string value)
	{
		switch (name)
		{
			// An unknown enum name throws ArgumentException out of SetOption; it is not reported
			// as an unknown option.
			case "--platform": Application.platform = Enum.Parse<RuntimePlatform>(value); return true;
			case "--language": Application.systemLanguage = Enum.Parse<SystemLanguage>(value); return true;
			case "--device": SystemInfo.deviceModel = value; return true;
			case "--prefs": PlayerPrefs.Path = value; return true;
			default: return false;
		}
	}

	public void Start(string scene)
	{
		// EndOfFrame completes the requested load, so the scene's objects exist before Step runs
		// their first Start and Update.
		SceneManager.LoadScene(scene);
		Engine.EndOfFrame();
		Engine.Step();
	}

	/// <summary>Runs one command; false once the player quits.</summary>
	public bool Execute(string line)
	{
		// A null separator splits on any whitespace, and RemoveEmptyEntries drops the empty pieces
		// that repeated spaces leave.
		var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return true;
		// Too few words raise IndexOutOfRangeException and a bad number raises FormatException;
		// both are reported and the session goes on.
		try
		{
			switch (words[0])
			{
				case "quit": return false;
				// Engine.Run rounds the seconds to whole frames of 1/60 s, so "wait 0.5" runs 30
				// frames.
				case "wait": Engine.Run(Number(words[1])); break;
				case "click": Pointer(words[1], true, true); break;
				case "down": Pointer(words[1], true, false); break;
				// up sends both up and click; down alone sends no click.
				case "up": Pointer(words[1], false, true); break;
				case "drag": Drag(words[1], Number(words[2]), Number(words[3])); break;
				case "swipe": Swipe(Number(words[1]), Number(words[2])); break;
				case "tilt": Input.acceleration = new Vector3(Number(words[1]), Number(words[2]), Number(words[3])); break;
				case "hit": Contact(words[1], words[2], "OnCollisionEnter", "OnTriggerEnter"); break;
				// leave has no collision message, so a pair with no trigger gets nothing, but a
				// frame still passes.
				case "leave": Contact(words[1], words[2], null, "OnTriggerExit"); break;
				// Engine.Live only looks among live, active objects and creates none.
				case "show": output.WriteLine(Describe(words[1])); break;
				default: output.WriteLine($"unknown command: {words[0]}"); break;
			}
		}
		catch (IndexOutOfRangeException) { output.WriteLine($"{words[0]}: missing arguments"); }
		catch (FormatException) { output.WriteLine($"{words[0]}: not a number"); }
		return true;
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same whatever the machine's locale.
	/// </summary>
	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	GameObject Target(string name)
	{
		var go = GameObject.Find(name);
		if (go == null) output.WriteLine($"{name} is not in the scene");
		return go;
	}

	/// <summary>An object whose colliders are all disabled is neither clicked nor touched.</summary>
	static bool Off(GameObject go)
	{
		var colliders = go.GetComponents<Collider>();
		// An object with no colliders counts as on. For example, one disabled BoxCollider makes it
		// off, but a disabled and an enabled collider together do not.
		return colliders.Length > 0 && colliders.All(c => !c.enabled);
	}

	/// <summary>Sends an event to every script of the object that handles it, as Unity's EventSystem does.</summary>
	static void Send<T>(GameObject go, Action<T> call)
	{
		// One handler's exception is logged and the remaining handlers still get the call.
		foreach (var handler in go.GetComponents<T>())
			try { call(handler); } catch (Exception e) { Engine.Error(e); }
	}

	void Pointer(string name, bool down, bool up)
	{
		var go = Target(name);
		if (go == null) return;
		// A disabled object takes no events, but the frame still passes.
		if (Off(go)) { Engine.Step(); return; }
		// The handler is added before the events go out, so it receives them.
		SceneTable.GiveClickHandler(go, SceneManager.GetActiveScene().name);
		// (540, 960) is the centre of the 1080 x 1920 portrait screen that the Camera stub
		// assumes, and Input.mousePosition is set so scripts that poll it see the same point.
		var data = new PointerEventData { position = new Vector2(540, 960) };
		Input.mousePosition = data.position;
		if (down) Send<IPointerDownHandler>(go, h => h.OnPointerDown(data));
		if (up)
		{
			Send<IPointerUpHandler>(go, h => h.OnPointerUp(data));
			Send<IPointerClickHandler>(go, h => h.OnPointerClick(data));
		}
		Engine.Step();
	}

	/// <summary>
	/// Frames that a drag or swipe spreads its movement over.
	/// </summary>
	const int Steps = 5;

	/// <summary>
	/// The events run down, begin-drag, a frame, then five drag events each followed by a frame,
	/// then end-drag, up and a final frame; no click is sent. For example, "drag Box 100 0" moves
	/// the position by 20 per step, from 560 to 640.
	/// </summary>
	void Drag(string name, float dx, float dy)
	{
		var go = Target(name);
		if (go == null) return;
		if (Off(go)) { Engine.Step(); return; }
		var data = new PointerEventData { position = new Vector2(540, 960) };
		Send<IPointerDownHandler>(go, h => h.OnPointerDown(data));
		Send<IBeginDragHandler>(go, h => h.OnBeginDrag(data));
		Engine.Step();
		// The go != null checks stop the gesture's events once the object compares equal to null.
		for (int i = 0; i < Steps && go != null; i++)
		{
			data.delta = new Vector2(dx / Steps, dy / Steps);
			data.position = new Vector2(data.position.x + data.delta.x, data.position.y + data.delta.y);
			Send<IDragHandler>(go, h => h.OnDrag(data));
			Engine.Step();
		}
		if (go != null) Send<IEndDragHandler>(go, h => h.OnEndDrag(data));
		if (go != null) Send<IPointerUpHandler>(go, h => h.OnPointerUp(data));
		Engine.Step();
	}

	/// <summary>
	/// No object is targeted: scripts that read Input see the pointer held and moving. For example,
	/// "swipe 0 500" moves y through 1060, 1160, ..., 1460.
	/// </summary>
	static void Swipe(float dx, float dy)
	{
		Input.mousePosition = new Vector3(540, 960, 0);
		Input.pointerHeld = true;
		Engine.Step();
		for (int i = 1; i <= Steps; i++)
		{
			Input.mousePosition = new Vector3(540 + dx * i / Steps, 960 + dy * i / Steps, 0);
			Engine.Step();
		}
		Input.pointerHeld = false;
		Engine.Step();
	}

	/// <summary>The contact no engine computes here: each side's OnTrigger... with the other where either collider is a trigger, else OnCollisionEnter.</summary>
	void Contact(string a, string b, string collision, string trigger)
	{
		var first = Target(a);
		var second = Target(b);
		if (first == null || second == null || Off(first) || Off(second)) { Engine.Step(); return; }
		// Each side is judged by its first collider, and a trigger on either side makes the whole
		// contact a trigger contact.
		bool isTrigger = ColliderOf(first).isTrigger || ColliderOf(second).isTrigger;
		string message = isTrigger ? trigger : collision;
		// Each side gets the message with the other object as its argument.
		Touch(first, second, message, isTrigger);
		Touch(second, first, message, isTrigger);
		Engine.Step();
	}

	static Collider ColliderOf(GameObject go) => go.GetComponents<Collider>().FirstOrDefault() ?? go.GetComponent<BoxCollider>();

	static void Touch(GameObject self, GameObject other, string message, bool isTrigger)
	{
		if (message == null) return;
		// Trigger messages receive the other object's Collider; collision messages receive a new
		// Collision naming the other object.
		object with = isTrigger ? ColliderOf(other) : new Collision(other);
		// Engine.Message calls the method only on scripts that declare it, with one parameter or
		// with none.
		foreach (var script in self.GetComponents<MonoBehaviour>())
			Engine.Message(script, message, with);
	}

	static string Describe(string name)
	{
		var go = Engine.Live(name);
		if (go == null) return $"{name}: not in the scene";
		var t = go.transform;
		var lines = new System.Collections.Generic.List<string>
		{
			$"{name}: tag {go.tag}, position {t.position}, localPosition {t.localPosition}, localEulerAngles {t.localEulerAngles}, localScale {t.localScale}"
		};
		// Transform is left out because its values already appear on the first line.
		foreach (var c in go.GetComponents<Component>().Where(c => !(c is Transform)))
			lines.Add("  " + c.GetType().Name + " " + SceneTable.State(c));
		return string.Join(Environment.NewLine, lines);
	}
}
