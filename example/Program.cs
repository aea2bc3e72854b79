// The example host: plays the part of Unity's player and of the Menu and Level scene files. It
// builds both scenes from the scripts, runs frames of a fixed step and feeds them the commands typed
// on standard input, one a line, printing after each what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Program {
	/// <summary>
	/// Each frame advances game time by 0.1 s times Time.timeScale, so "wait 2" runs 20 frames.
	/// </summary>
	const float STEP = 0.1f;
	
	/// <summary>
	/// Registers the scene builders, loads Menu, then runs one command per input line until a
	/// script calls Application.Quit or input ends; an empty line falls to the unknown-command
	/// branch.
	/// </summary>
	public static void Main (){
		Application.scenes["Menu"] = BuildMenu;
		Application.scenes["Level"] = BuildLevel;
		Application.quit = false;
		Application.Load("Menu");
		Console.WriteLine("commands: press NAME | press X Y | release [NAME | X Y] | tap NAME | click LABEL | back | hit TAG | enter TAG | wait SECONDS");
		// The touches that are held, each with its own finger.
		List<Touch> held = new List<Touch>();
		// Only counts up, so no two touches of one run share a fingerId.
		int fingers = 0;
		string line;
		while(!Application.quit && (line = Console.ReadLine()) != null){
			// Splits at the first space only: "press 5 5" gives the command "press" and the
			// argument "5 5", and "click OK, Got it" keeps its whole label.
			string[] words = line.Trim().Split(new[]{ ' ' }, 2);
			string arg = words.Length > 1 ? words[1] : "";
			switch(words[0]){
			case "press":
				// The touch stays in held after its Began frame, until a later release ends it.
				held.Add(new Touch{ fingerId = fingers++, position = Point(arg) });
				Touch(held.Last(), TouchPhase.Began);
				break;
			case "release":
				// The touch held over NAME or X Y, or else the latest.
				Touch touch = arg == "" ? held.LastOrDefault() : held.Find(other => other.position.Equals(Point(arg)));
				held.Remove(touch);
				Touch(touch, TouchPhase.Ended);
				break;
			case "tap":
				// A tap is two frames with one finger: Began, then Ended at the same point.
				Touch tap = new Touch{ fingerId = fingers++, position = Point(arg) };
				Touch(tap, TouchPhase.Began);
				Touch(tap, TouchPhase.Ended);
				break;
			case "click":
				// GUI.Button returns true for this label during this frame's OnGUI only; Frame
				// clears GUI.clicked afterwards.
				GUI.clicked = arg;
				Application.Frame(STEP);
				break;
			case "back":
				// Input.GetKeyDown sees Escape for this one frame, then Frame resets it to None.
				Input.keyDown = KeyCode.Escape;
				Application.Frame(STEP);
				break;
			case "hit":
			case "enter":
				Reach(words[0], arg);
				Application.Frame(STEP);
				break;
			case "wait":
				// STEP is the float 0.1f, slightly above 0.1, so 1.8 / STEP is about 17.9999997;
				// rounding gives 18 frames where truncation would give 17.
				for(int frames = (int)Math.Round(double.Parse(arg, CultureInfo.InvariantCulture) / STEP); frames > 0 && !Application.quit; frames--){
					Application.Frame(STEP);
				}
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				// Skips Show, so an unknown command prints nothing more.
				continue;
			}
			Show();
		}
	}
	
	static void BuildMenu (){
		Button<ButtonStart>("Start", 540, 400);
		Button<ButtonRate>("Rate", 540, 280);
		Button<ButtonQuit>("Quit", 540, 160);
		new GameObject("Menu").AddComponent<Menu>();
		new GameObject("JavaCalls").AddComponent<JavaCalls1>();
	}
	
	/// <summary>
	/// Each frame reaches the objects in creation order and each object's components in the order
	/// they were added, so the order of these lines is the order the scripts' Start, Update and
	/// OnGUI run in.
	/// </summary>
	static void BuildLevel (){
		GameObject truck = new GameObject("Truck");
		truck.AddComponent<AudioSource>();
		Truck round = truck.AddComponent<Truck>();
		round.busControl = truck;
		round.skin = new GUISkin();
		round.textLevel = new GameObject("LevelText").AddComponent<GUIText>();
		// Fields are set by name, as a scene file sets them: levelN starts at (N*10, 0, 0).
		for(int i = 1; i <= 10; i++){
			Transform start = new GameObject("level" + i).transform;
			start.position = new Vector3(i * 10, 0, 0);
			// Truck must declare public Transform fields level1 to level10 for this reflection to
			// set them.
			typeof(Truck).GetField("level" + i).SetValue(round, start);
		}
		Button<PedalGas>("Gas", 1060, 20).busControl = truck;
		Button<PedalBrake>("Brake", 840, 20).busControl = truck;
		Button<ButtonHorn>("Horn", 20, 20).busControl = truck;
		Button<ButtonReset>("Reset", 20, 600).busControl = truck;
		GameObject sounds = new GameObject("Sounds");
		sounds.AddComponent<AudioSource>();
		Sounds clips = sounds.AddComponent<Sounds>();
		foreach(string clip in new[]{ "click", "success", "fail", "hit", "collect" }){
			typeof(Sounds).GetField(clip + "Sound").SetValue(clips, new AudioClip{ name = clip });
		}
		new GameObject("JavaCalls").AddComponent<JavaCalls>();
		// Ten boxes tagged ParkingBox with parkingLevel 0 to 9; hit and enter reach only the first
		// object in the scene that carries the tag.
		for(int i = 0; i < 10; i++){
			GameObject box = new GameObject("box " + i);
			box.tag = "ParkingBox";
			box.AddComponent<Collider>();
			box.AddComponent<RemovePos>().parkingLevel = i;
		}
		new GameObject("Barrier").tag = "Barrier";
		// BusControl comes after Truck so that its Start runs second.
		BusControl bus = truck.AddComponent<BusControl>();
		bus.textSpeedGear = new GameObject("SpeedGear").AddComponent<GUIText>();
		bus.hornSound = new AudioClip{ name = "horn" };
		new GameObject("Wheel").AddComponent<Wheels>().textSpeedGear = bus.textSpeedGear;
	}
	
	static T Button<T> (string name, float x, float y) where T : Component, new(){
		GameObject button = new GameObject(name);
		// Point aims at the centre of this rectangle: Start at (540, 400) is pressed at (640,
		// 450).
		button.AddComponent<GUITexture>().pixelInset = new Rect(x, y, 200, 100);
		return button.AddComponent<T>();
	}
	
	// "X Y", or the centre of the button of that name.
	static Vector2 Point (string arg){
		string[] xy = arg.Split(' ');
		if(xy.Length == 2){
			return new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
		}
		GameObject button = GameObject.Find(arg);
		if(button == null){
			Console.WriteLine("no button " + arg + " in the scene");
			// A point off every button, so the touch still happens but hits nothing.
			return new Vector2(-1, -1);
		}
		Rect inset = button.GetComponent<GUITexture>().pixelInset;
		return new Vector2(inset.x + inset.width / 2, inset.y + inset.height / 2);
	}
	
	static void Touch (Touch touch, TouchPhase phase){
		touch.phase = phase;
		// Input.touches holds only this touch for the frame, even while others are held; Frame
		// empties it afterwards.
		Input.touches = new[]{ touch };
		Application.Frame(STEP);
	}
	
	static void Reach (string command, string tag){
		GameObject other = GameObject.FindWithTag(tag);
		if(other == null){
			Console.WriteLine("no " + tag + " in the scene");
		}else if(command == "hit"){
			Console.WriteLine("hit " + other.name);
			// The message reaches every component on Truck that has the method, because Call
			// invokes each one.
			GameObject.Find("Truck").SendMessage("OnCollisionEnter", new Collision{ gameObject = other });
		}else{
			Console.WriteLine("enter " + other.name);
			GameObject.Find("Truck").SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
		}
	}
	
	/// <summary>
	/// Prints the last frame's OnGUI output with empty strings left out, every GUIText, and, in the
	/// Level scene, the truck's position and the wheel's rotation.
	/// </summary>
	static void Show (){
		string[] shown = GUI.drawn.Where(text => !string.IsNullOrEmpty(text)).ToArray();
		if(shown.Length > 0){
			Console.WriteLine("gui: " + string.Join(" | ", shown));
		}
		foreach(GUIText text in UnityEngine.Object.FindObjectsOfType<GUIText>()){
			Console.WriteLine("text: " + text.text);
		}
		GameObject truck = GameObject.Find("Truck");
		if(truck != null){
			Console.WriteLine("truck " + truck.transform.position + " wheel " + GameObject.Find("Wheel").transform.rotation);
		}
	}
}
