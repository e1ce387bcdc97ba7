// Stand-in for the iTween tweening plug-in: each tween is an iTween component on the tweened
// object that moves, scales, rotates or counts a value over scaled time, then removes itself.
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutQuad, easeInQuart, easeOutQuart, easeInOutQuart, easeInOutSine,
		easeOutExpo, easeInOutExpo, easeInBack, easeOutBack, easeInElastic, easeOutElastic, easeOutBounce, spring }

	public enum LoopType { none, loop, pingPong }

	string kind;          // move, scale, rotate, rotateadd, rotatefrom, value, punch
	Hashtable args;
	float time, delay, elapsed;
	EaseType ease = EaseType.easeOutExpo;
	LoopType loop = LoopType.none;
	bool local, begun, done, forward = true;
	Vector3 from, to;
	float fromValue, toValue;

	public static Hashtable Hash(params object[] args)
	{
		// An odd argument count silently drops the last key in this stub, whereas iTween.Hash logs
		// an error and returns null.
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, "rotateadd", args); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", args); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, "punch", args); }

	public static void RotateFrom(GameObject target, Hashtable args)
	{
		// The object jumps to the given angles at once and turns back to where it was.
		iTween t = Launch(target, "rotatefrom", args);
		t.to = t.GetRotation();
		t.SetRotation(t.Axes(t.to, "rotation"));
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>()) {
			t.done = true;
			Destroy(t);
		}
	}

	static iTween Launch(GameObject target, string kind, Hashtable args)
	{
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		t.time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
		t.delay = args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0f;
		t.local = args.Contains("islocal") && (bool)args["islocal"];
		if (args["easetype"] is EaseType e)
			t.ease = e;
		else if (args["easetype"] is string s)
			Enum.TryParse(s, true, out t.ease);
		// A loop type given by name is ignored in this stub, while iTween also accepts the string
		// form, as it does for easetype.
		if (args["looptype"] is LoopType l)
			t.loop = l;
		return t;
	}

	void Update()
	{
		if (done)
			return;
		float dt = Time.deltaTime;
		if (!begun) {
			delay -= dt;
			if (delay > 0f)
				return;
			if (!Begin())
				return;
			dt = -delay;
		}
		elapsed += dt;
		float p = time > 0f ? Math.Min(elapsed / time, 1f) : 1f;
		Apply(forward ? p : 1f - p);
		if (p < 1f)
			return;
		if (loop == LoopType.none) {
			done = true;
			Destroy(this);
			return;
		}
		elapsed = 0f;
		if (loop == LoopType.pingPong)
			forward = !forward;
	}

	// False when an identical tween is already running here (e.g. the same RotateAdd each frame).
	bool Begin()
	{
		begun = true;
		// A newer running move, scale or rotation takes over the object from an older one.
		foreach (iTween other in GetComponents<iTween>())
			if (other != this && other.begun && !other.done && other.Channel() == Channel() && kind != "value" && kind != "punch") {
				iTween drop = other.kind == kind && SameArgs(other.args, args) ? this : other;
				drop.done = true;
				Destroy(drop);
				if (drop == this)
					return false;
			}
		switch (kind) {
			case "move":
				from = local ? transform.localPosition : transform.position;
				to = Axes(from, "position");
				break;
			case "scale":
				from = transform.localScale;
				to = Axes(from, "scale");
				break;
			case "punch":
				from = transform.localScale;
				to = Axes(Vector3.zero, "amount");
				break;
			case "rotate":
			case "rotatefrom":
				// RotateFrom was handed its end angles at launch; both turn the shorter way.
				from = GetRotation();
				if (kind == "rotate")
					to = Axes(from, "rotation");
				to = new Vector3(Shortest(from.x, to.x), Shortest(from.y, to.y), Shortest(from.z, to.z));
				break;
			case "rotateadd":
				from = GetRotation();
				to = from + Axes(Vector3.zero, "amount");
				break;
			case "value":
				fromValue = Convert.ToSingle(args["from"]);
				toValue = Convert.ToSingle(args["to"]);
				break;
		}
		if (args.Contains("speed") && !args.Contains("time")) {
			float speed = Convert.ToSingle(args["speed"]);
			float distance = kind == "value" ? Math.Abs(toValue - fromValue) : (to - from).magnitude;
			time = speed > 0f ? distance / speed : 0f;
		}
		return true;
	}

	static bool SameArgs(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count)
			return false;
		foreach (DictionaryEntry e in a)
			if (!Equals(e.Value, b[e.Key]))
				return false;
		return true;
	}

	string Channel()
	{
		return kind.StartsWith("rotate") ? "rotate" : kind;
	}

	void Apply(float p)
	{
		float e = Ease(ease, p);
		switch (kind) {
			case "move":
				Vector3 v = from + (to - from) * e;
				if (local) transform.localPosition = v; else transform.position = v;
				break;
			case "scale":
				transform.localScale = from + (to - from) * e;
				break;
			case "punch":
				transform.localScale = from + to * (float)(Math.Sin(p * Math.PI * 4) * (1 - p));
				break;
			case "value":
				CallUpdate(fromValue + (toValue - fromValue) * e);
				break;
			default:
				SetRotation(from + (to - from) * e);
				break;
		}
	}

	// Reads "x", "y", "z" (or the named Vector3) over the given vector.
	Vector3 Axes(Vector3 v, string vectorKey)
	{
		if (args[vectorKey] is Vector3 whole)
			v = whole;
		if (args.Contains("x")) v.x = Convert.ToSingle(args["x"]);
		if (args.Contains("y")) v.y = Convert.ToSingle(args["y"]);
		if (args.Contains("z")) v.z = Convert.ToSingle(args["z"]);
		return v;
	}

	static float Shortest(float a, float b)
	{
		float d = (b - a) % 360f;
		return a + (d > 180f ? d - 360f : d < -180f ? d + 360f : d);
	}

	Vector3 GetRotation()
	{
		return local ? transform.localEulerAngles : transform.eulerAngles;
	}

	void SetRotation(Vector3 angles)
	{
		if (local) transform.localEulerAngles = angles; else transform.eulerAngles = angles;
	}

	// Calls "onupdate" by name on the components of "onupdatetarget" (or this object), with the
	// value converted to the method's parameter type.
	void CallUpdate(float value)
	{
		string method = args["onupdate"] as string;
		if (method == null)
			return;
		GameObject target = args["onupdatetarget"] as GameObject;
		if (target == null)
			target = gameObject;
		foreach (MonoBehaviour c in target.GetComponents<MonoBehaviour>()) {
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				continue;
			ParameterInfo[] ps = m.GetParameters();
			object[] call = null;
			if (ps.Length == 1)
				call = new object[] { ps[0].ParameterType == typeof(int) ? (object)(int)Math.Round(value)
					: Convert.ChangeType(value, ps[0].ParameterType) };
			m.Invoke(c, call);
		}
	}

	static float Ease(EaseType type, float t)
	{
		const float c1 = 1.70158f, c3 = c1 + 1f;
		switch (type) {
			case EaseType.linear: return t;
			case EaseType.easeOutQuad: return 1f - (1f - t) * (1f - t);
			case EaseType.easeInQuart: return t * t * t * t;
			case EaseType.easeOutQuart: return 1f - (float)Math.Pow(1f - t, 4);
			case EaseType.easeInOutQuart: return t < 0.5f ? 8f * t * t * t * t : 1f - (float)Math.Pow(-2f * t + 2f, 4) / 2f;
			case EaseType.easeInOutSine: return -((float)Math.Cos(Math.PI * t) - 1f) / 2f;
			case EaseType.easeInOutExpo:
				if (t <= 0f || t >= 1f) return t;
				return t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2f : (2f - (float)Math.Pow(2, -20 * t + 10)) / 2f;
			case EaseType.easeInBack: return c3 * t * t * t - c1 * t * t;
			case EaseType.easeOutBack:
			// Spring is eased with the easeOutBack curve in this stub, unlike iTween's own spring
			// curve.
			case EaseType.spring:
				return 1f + c3 * (t - 1f) * (t - 1f) * (t - 1f) + c1 * (t - 1f) * (t - 1f);
			case EaseType.easeOutElastic:
				if (t <= 0f || t >= 1f) return t;
				return (float)(Math.Pow(2, -10 * t) * Math.Sin((10 * t - 0.75) * 2 * Math.PI / 3) + 1);
			case EaseType.easeInElastic:
				if (t <= 0f || t >= 1f) return t;
				return (float)(-Math.Pow(2, 10 * t - 10) * Math.Sin((10 * t - 10.75) * 2 * Math.PI / 3));
			case EaseType.easeOutBounce:
				const float n = 7.5625f, d = 2.75f;
				if (t < 1f / d) return n * t * t;
				if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
				if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
				t -= 2.625f / d;
				return n * t * t + 0.984375f;
			default: // easeOutExpo
				return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
		}
	}
}
