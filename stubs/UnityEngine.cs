// A plain stand-in for the Unity engine (4.x API) and for the game's Android activity with its ad
// network, neither of which can run here. It holds only the members that the scripts and the example
// host call; the host registers a builder per scene in Application.scenes and runs Application.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		
		/// <summary>
		/// Removes only a GameObject, and at once; a component passed here removes nothing. Unity's
		/// Destroy also takes components and puts destruction off until after the current Update
		/// loop.
		/// </summary>
		public static void Destroy (Object obj){
			GameObject.scene.Remove(obj as GameObject);
		}
		
		public static T[] FindObjectsOfType<T> () where T : Component {
			return GameObject.scene.SelectMany(go => go.components.OfType<T>()).ToArray();
		}
	}
	
	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;
		
		public GameObject (string name){
			this.name = name;
			scene.Add(this);
			transform = AddComponent<Transform>();
		}
		
		public T AddComponent<T> () where T : Component, new(){
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		
		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}
		
		public static GameObject Find (string name){
			return scene.Find(go => go.name == name);
		}
		
		/// <summary>
		/// Any tag string is accepted here and an unknown one gives null; Unity throws for a tag
		/// that is not defined.
		/// </summary>
		public static GameObject FindWithTag (string tag){
			return scene.Find(go => go.tag == tag);
		}
		
		public void SendMessage (string methodName, object value = null){
			if(!Call(methodName, value)){
				Console.WriteLine("SendMessage " + methodName + " has no receiver!");
			}
		}
		
		// Calls the method of that name, of any visibility, on each component that has one.
		internal bool Call (string methodName, object value = null){
			bool received = false;
			foreach(Component component in components.ToArray()){
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if(method != null){
					method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[]{ value });
					received = true;
				}
			}
			return received;
		}
	}
	
	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return gameObject.GetComponent<GUITexture>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
	}
	
	public class MonoBehaviour : Component {
		// Suspended coroutines with the scaled time at which each resumes and the behaviour that runs it.
		internal static List<(float time, IEnumerator routine, MonoBehaviour owner)> routines = new List<(float, IEnumerator, MonoBehaviour)>();
		
		public static void print (object message){
			Console.WriteLine(message);
		}
		
		public void StartCoroutine (IEnumerator routine){
			Resume(routine);
		}
		
		public void StopAllCoroutines (){
			routines.RemoveAll(routine => routine.owner == this);
		}
		
		internal void Resume (IEnumerator routine){
			if(routine.MoveNext()){
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines.Add((Time.time + (wait == null ? 0 : wait.seconds), routine, this));
			}
		}
	}
	
	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds){ this.seconds = seconds; }
	}
	
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		
		public void Rotate (Vector3 eulerAngles){
			rotation = rotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
		}
		
		// Moves along the transform's own axes.
		public void Translate (Vector3 translation){
			position = position + rotation * translation;
		}
	}
	
	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y){ this.x = x; this.y = y; }
	}
	
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		
		public override string ToString (){
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}
	
	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w){ this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
		
		// Rotates z degrees around z, then x around x, then y around y.
		public static Quaternion Euler (float x, float y, float z){
			return Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);
		}
		
		static Quaternion Axis (float degrees, float ax, float ay, float az){
			double half = degrees * Math.PI / 360, sin = Math.Sin(half);
			return new Quaternion((float)(ax * sin), (float)(ay * sin), (float)(az * sin), (float)Math.Cos(half));
		}
		
		public static Quaternion operator * (Quaternion a, Quaternion b){
			return new Quaternion(a.w*b.x + a.x*b.w + a.y*b.z - a.z*b.y, a.w*b.y + a.y*b.w + a.z*b.x - a.x*b.z,
				a.w*b.z + a.z*b.w + a.x*b.y - a.y*b.x, a.w*b.w - a.x*b.x - a.y*b.y - a.z*b.z);
		}
		
		// Rotates v: v + 2w(u x v) + 2u x (u x v), with u the vector part.
		public static Vector3 operator * (Quaternion q, Vector3 v){
			float tx = 2 * (q.y*v.z - q.z*v.y), ty = 2 * (q.z*v.x - q.x*v.z), tz = 2 * (q.x*v.y - q.y*v.x);
			return new Vector3(v.x + q.w*tx + q.y*tz - q.z*ty, v.y + q.w*ty + q.z*tx - q.x*tz, v.z + q.w*tz + q.x*ty - q.y*tx);
		}
		
		public override string ToString (){
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w);
		}
	}
	
	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a){ this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
	}
	
	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height){ this.x = x; this.y = y; this.width = width; this.height = height; }
		
		public bool Contains (Vector3 point){
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}
	
	public class GUITexture : Component {
		public Color color;
		public Rect pixelInset;
		
		/// <summary>
		/// Only pixelInset is tested here; in Unity the texture's transform position, in viewport
		/// space, also places it on screen.
		/// </summary>
		public bool HitTest (Vector3 screenPosition){
			return pixelInset.Contains(screenPosition);
		}
	}
	
	public class GUIText : Component {
		public string text = "";
	}
	
	public class GUISkin : Object {}
	
	// Records what OnGUI draws this frame; a button reports the host's click on the frame it is drawn.
	public class GUI {
		public static GUISkin skin;
		internal static List<string> drawn = new List<string>();
		internal static string clicked;
		
		public static void Box (Rect position, string text){ drawn.Add(text); }
		public static void Label (Rect position, string text){ drawn.Add(text); }
		
		public static bool Button (Rect position, string text){
			drawn.Add("[" + text + "]");
			return text == clicked;
		}
	}
	
	public enum TouchPhase { Began, Ended }
	
	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}
	
	public enum KeyCode { None = 0, Escape = 27 }
	
	public class Input {
		public static Touch[] touches = new Touch[0];
		internal static KeyCode keyDown;
		
		public static bool GetKeyDown (KeyCode key){ return key == keyDown; }
	}
	
	public class Mathf {
		public static float Abs (float f){ return Math.Abs(f); }
		
		public static float MoveTowards (float current, float target, float maxDelta){
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}
	}
	
	public class Time {
		public static float deltaTime, time, timeScale = 1;
	}
	
	public class Screen {
		public static int width = 1280, height = 720, sleepTimeout;
	}
	
	public class SleepTimeout {
		public const int NeverSleep = -1;
	}
	
	public class Application {
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static bool quit;
		static string pending;
		
		public static void LoadLevel (string name){ pending = name; }
		
		public static void Quit (){
			quit = true;
			Console.WriteLine("Application.Quit");
		}
		
		public static void OpenURL (string url){ Console.WriteLine("OpenURL " + url); }
		
		// Replaces the scene with the one its builder makes and starts every behaviour in it.
		public static void Load (string name){
			Console.WriteLine("LoadLevel " + name);
			pending = null;
			GameObject.scene.Clear();
			MonoBehaviour.routines.Clear();
			GUI.drawn.Clear();
			scenes[name]();
			Broadcast("Start");
		}
		
		// One frame of step seconds, with the input the host set for it.
		public static void Frame (float step){
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			GUI.drawn.Clear();
			Broadcast("Update");
			foreach(var routine in MonoBehaviour.routines.ToArray()){
				if(routine.time <= Time.time && MonoBehaviour.routines.Remove(routine)){
					routine.owner.Resume(routine.routine);
				}
			}
			Broadcast("OnGUI");
			Input.touches = new Touch[0];
			GUI.clicked = null;
			Input.keyDown = KeyCode.None;
			if(pending != null){
				Load(pending);
			}
		}
		
		static void Broadcast (string message){
			foreach(GameObject go in GameObject.scene.ToArray()){
				go.Call(message);
			}
		}
	}
	
	public class AudioClip : Object {}
	
	public class AudioSource : Component {
		public void PlayOneShot (AudioClip clip){ Console.WriteLine("sound: " + clip.name); }
	}
	
	public class Collision {
		public GameObject gameObject;
	}
	
	public class Collider : Component {}
	
	// "currentActivity" stands for the game's Android activity, whose static calls show the ads.
	public class AndroidJavaObject : IDisposable {
		/// <summary>
		/// Any field name gives a fresh AndroidJavaObject here, whatever T is asked for; in Unity
		/// this reads the named static field.
		/// </summary>
		public T GetStatic<T> (string fieldName){ return (T)(object)new AndroidJavaObject(); }
		
		public void CallStatic (string methodName, params object[] args){
			Console.WriteLine("Android " + methodName + "(" + string.Join(", ", args) + ")");
		}
		
		public void Dispose (){}
	}
	
	public class AndroidJavaClass : AndroidJavaObject {
		/// <summary>
		/// The class name is ignored, so every class behaves the same here.
		/// </summary>
		public AndroidJavaClass (string className){}
	}
}
