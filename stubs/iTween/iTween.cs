// Replacement for the iTween tweening library (iTween): each tween is an iTween component on the target, stepped by the engine's frames.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// This holds only six of iTween's ease types. An easetype given as a string that names any
	/// other type falls back to easeOutExpo through ParseEnum.
	/// </summary>
	public enum EaseType
	{
		linear,
		easeOutExpo,
		easeInOutExpo,
		easeInOutSine,
		easeOutBack,
		easeInBounce,
	}

	public enum LoopType
	{
		none,
		loop,
		pingPong,
	}

	enum Kind { Move, Scale, Rotate, Punch, Shake, Fade }

	const float DefaultTime = 1f;
	const EaseType DefaultEase = EaseType.easeOutExpo;

	static List<iTween> s_running = new List<iTween>();
	// Shakes draw from their own numbers, leaving the game's Random sequence as it is.
	static System.Random s_shakeRandom = new System.Random(1);

	Kind m_kind;
	Func<Vector3> m_get;
	Action<Vector3> m_set;
	Func<Vector3, Vector3> m_target;
	Vector3 m_from;
	Vector3 m_to;
	Vector3 m_moveByOffset;
	Renderer[] m_renderers;
	float[] m_alphaFrom;
	float m_alphaTo;

	float m_time = DefaultTime;
	float m_speed;
	float m_elapsed;
	EaseType m_ease = DefaultEase;
	LoopType m_loop = LoopType.none;
	bool m_ignoreTimeScale;
	float m_lastRealTime;
	bool m_started;
	bool m_stopped;

	string m_onComplete;
	GameObject m_onCompleteTarget;

	//-------------------------------------------------------------------------------------------
	// Public calls as src makes them.

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		// An odd trailing argument is dropped, whereas iTween's Hash logs an error and returns
		// null.
		for(int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		MoveTo(target, Hash("position", position, "time", time));
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		args = Clean(args);
		Transform t = target.transform;
		iTween tween = Launch(target, Kind.Move, args);
		// islocal is ignored, so this always moves the world position, whereas iTween moves
		// localPosition when islocal is true.
		tween.m_get = () => t.position;
		tween.m_set = v => t.position = v;
		tween.m_target = from => Axes(args, args.Contains("position") ? (Vector3)args["position"] : from);
	}

	public static void MoveBy(GameObject target, Vector3 amount, float time)
	{
		MoveBy(target, Hash("amount", amount, "time", time));
	}

	// Moves along the object's own axes, as Transform.Translate does.
	public static void MoveBy(GameObject target, Hashtable args)
	{
		args = Clean(args);
		Transform t = target.transform;
		iTween tween = Launch(target, Kind.Move, args);
		tween.m_get = () => tween.m_moveByOffset;
		tween.m_set = v => { t.Translate(v - tween.m_moveByOffset); tween.m_moveByOffset = v; };
		tween.m_target = from => Axes(args, args.Contains("amount") ? (Vector3)args["amount"] : Vector3.zero);
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		ScaleTo(target, Hash("scale", scale, "time", time));
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		args = Clean(args);
		iTween tween = LaunchScale(target, args);
		tween.m_target = from =>
		{
			Vector3 to = from;
			if(args.Contains("scale"))
				to = (Vector3)args["scale"];
			return Axes(args, to);
		};
	}

	public static void ScaleBy(GameObject target, Vector3 amount, float time)
	{
		ScaleBy(target, Hash("amount", amount, "time", time));
	}

	// Multiplies the scale, per axis.
	public static void ScaleBy(GameObject target, Hashtable args)
	{
		args = Clean(args);
		iTween tween = LaunchScale(target, args);
		tween.m_target = from =>
		{
			Vector3 by = Axes(args, args.Contains("amount") ? (Vector3)args["amount"] : new Vector3(1f, 1f, 1f));
			return new Vector3(from.x * by.x, from.y * by.y, from.z * by.z);
		};
	}

	// Adds to the scale.
	public static void ScaleAdd(GameObject target, Hashtable args)
	{
		args = Clean(args);
		iTween tween = LaunchScale(target, args);
		tween.m_target = from => from + Axes(args, args.Contains("amount") ? (Vector3)args["amount"] : Vector3.zero);
	}

	// Called every frame: moves the scale part of the way to the target, time being about how long
	// the whole way takes.
	public static void ScaleUpdate(GameObject target, Hashtable args)
	{
		args = Clean(args);
		Transform t = target.transform;
		Vector3 from = t.localScale;
		Vector3 to = Axes(args, args.Contains("scale") ? (Vector3)args["scale"] : from);
		float time = args.Contains("time") ? GetFloat(args, "time") : DefaultTime;
		float step = time <= 0f ? 1f : Mathf.Clamp01(Time.deltaTime / time);
		t.localScale = from + (to - from) * step;
	}

	public static void RotateTo(GameObject target, Vector3 rotation, float time)
	{
		RotateTo(target, Hash("rotation", rotation, "time", time));
	}

	// Turns each angle the short way round to the target angles.
	public static void RotateTo(GameObject target, Hashtable args)
	{
		args = Clean(args);
		iTween tween = LaunchRotate(target, args);
		tween.m_target = from =>
		{
			Vector3 to = Axes(args, args.Contains("rotation") ? (Vector3)args["rotation"] : from);
			return new Vector3(from.x + DeltaAngle(from.x, to.x), from.y + DeltaAngle(from.y, to.y), from.z + DeltaAngle(from.z, to.z));
		};
	}

	// Adds degrees.
	public static void RotateAdd(GameObject target, Hashtable args)
	{
		args = Clean(args);
		iTween tween = LaunchRotate(target, args);
		tween.m_target = from => from + Axes(args, args.Contains("amount") ? (Vector3)args["amount"] : Vector3.zero);
	}

	// Adds whole turns (1 = 360 degrees).
	public static void RotateBy(GameObject target, Hashtable args)
	{
		args = Clean(args);
		iTween tween = LaunchRotate(target, args);
		tween.m_target = from => from + Axes(args, args.Contains("amount") ? (Vector3)args["amount"] : Vector3.zero) * 360f;
	}

	// Bumps the scale by amount and lets it swing back to where it was.
	public static void PunchScale(GameObject target, Vector3 amount, float time)
	{
		Hashtable args = Clean(Hash("amount", amount, "time", time));
		Transform t = target.transform;
		iTween tween = Launch(target, Kind.Punch, args);
		tween.m_get = () => t.localScale;
		tween.m_set = v => t.localScale = v;
		tween.m_target = from => amount;
	}

	// Shakes the rotation by up to amount degrees, less and less, and puts it back at the end.
	public static void ShakeRotation(GameObject target, Hashtable args)
	{
		args = Clean(args);
		Transform t = target.transform;
		iTween tween = Launch(target, Kind.Shake, args);
		tween.m_get = () => t.eulerAngles;
		tween.m_set = v => t.eulerAngles = v;
		tween.m_target = from => Axes(args, args.Contains("amount") ? (Vector3)args["amount"] : Vector3.zero);
	}

	// Fades the colour alpha of the object's renderers and its children's (material.color stands
	// for any named colour).
	public static void FadeTo(GameObject target, Hashtable args)
	{
		args = Clean(args);
		iTween tween = Launch(target, Kind.Fade, args);
		// includechildren is ignored and children's renderers are always faded, whereas iTween
		// leaves them alone when includechildren is false.
		tween.m_alphaTo = args.Contains("alpha") ? GetFloat(args, "alpha") : (args.Contains("amount") ? GetFloat(args, "amount") : 0f);
	}

	public static void Stop()
	{
		foreach(iTween tween in s_running.ToArray())
			tween.Kill();
	}

	public static void Stop(GameObject target)
	{
		foreach(iTween tween in s_running.ToArray())
			if(tween == null || tween.gameObject == target)
				tween.Kill();
	}

	public static int Count(GameObject target)
	{
		int count = 0;
		foreach(iTween tween in s_running.ToArray())
		{
			if(tween == null)
				s_running.Remove(tween);
			else if(tween.gameObject == target)
				count++;
		}
		return count;
	}

	//-------------------------------------------------------------------------------------------

	static Hashtable Clean(Hashtable args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		foreach(DictionaryEntry e in args)
			table[e.Key.ToString()] = e.Value;
		return table;
	}

	static iTween LaunchScale(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		iTween tween = Launch(target, Kind.Scale, args);
		tween.m_get = () => t.localScale;
		tween.m_set = v => t.localScale = v;
		return tween;
	}

	static iTween LaunchRotate(GameObject target, Hashtable args)
	{
		bool local = GetBool(args, "islocal");
		Transform t = target.transform;
		iTween tween = Launch(target, Kind.Rotate, args);
		tween.m_get = () => local ? t.localEulerAngles : t.eulerAngles;
		tween.m_set = v => { if(local) t.localEulerAngles = v; else t.eulerAngles = v; };
		return tween;
	}

	// A new tween replaces a running one of the same sort on the same object.
	static iTween Launch(GameObject target, Kind kind, Hashtable args)
	{
		s_running.RemoveAll(other => other == null);
		foreach(iTween other in s_running.ToArray())
		{
			if(other == null || other.gameObject != target || Group(other.m_kind) != Group(kind))
				continue;
			if(other.m_started && (other.m_kind == Kind.Shake || other.m_kind == Kind.Punch))
				other.m_set(other.m_from);
			other.Kill();
		}

		iTween tween = target.AddComponent<iTween>();
		tween.m_kind = kind;
		// Only time, speed, easetype, looptype, ignoretimescale, oncomplete and oncompletetarget
		// are read. iTween's delay, onstart, onupdate and oncompleteparams have no effect in this
		// stub.
		if(args.Contains("time")) tween.m_time = GetFloat(args, "time");
		if(args.Contains("speed")) tween.m_speed = GetFloat(args, "speed");
		if(args.Contains("easetype")) tween.m_ease = ParseEnum(args["easetype"], DefaultEase);
		if(args.Contains("looptype")) tween.m_loop = ParseEnum(args["looptype"], LoopType.none);
		tween.m_ignoreTimeScale = GetBool(args, "ignoretimescale");
		tween.m_onComplete = args["oncomplete"] as string;
		tween.m_onCompleteTarget = args["oncompletetarget"] as GameObject;
		tween.m_lastRealTime = Time.realtimeSinceStartup;
		s_running.Add(tween);
		return tween;
	}

	static int Group(Kind kind)
	{
		if(kind == Kind.Punch) return (int)Kind.Scale;
		if(kind == Kind.Shake) return (int)Kind.Rotate;
		return (int)kind;
	}

	// x, y, z keys override the vector's parts.
	static Vector3 Axes(Hashtable args, Vector3 v)
	{
		if(args.Contains("x")) v.x = GetFloat(args, "x");
		if(args.Contains("y")) v.y = GetFloat(args, "y");
		if(args.Contains("z")) v.z = GetFloat(args, "z");
		return v;
	}

	static float GetFloat(Hashtable args, string key)
	{
		return Convert.ToSingle(args[key], System.Globalization.CultureInfo.InvariantCulture);
	}

	static bool GetBool(Hashtable args, string key)
	{
		return args.Contains(key) && Convert.ToBoolean(args[key]);
	}

	static T ParseEnum<T>(object value, T fallback) where T : struct
	{
		if(value is T)
			return (T)value;
		T parsed;
		if(value != null && Enum.TryParse<T>(value.ToString(), true, out parsed))
			return parsed;
		return fallback;
	}

	//-------------------------------------------------------------------------------------------

	void Update()
	{
		if(m_stopped)
			return;

		float dt = Time.deltaTime;
		if(m_ignoreTimeScale)
			dt = Time.realtimeSinceStartup - m_lastRealTime;
		m_lastRealTime = Time.realtimeSinceStartup;

		if(!m_started)
			Begin();

		m_elapsed += dt;
		float t = m_time <= 0f ? 1f : Mathf.Clamp01(m_elapsed / m_time);
		Apply(t);

		if(t >= 1f)
		{
			if(m_loop == LoopType.none)
			{
				Finish();
			}
			else
			{
				m_elapsed = 0f;
				if(m_loop == LoopType.pingPong)
				{
					Vector3 from = m_from;
					m_from = m_to;
					m_to = from;
					if(m_kind == Kind.Fade)
					{
						float a = m_alphaTo;
						m_alphaTo = m_alphaFrom.Length > 0 ? m_alphaFrom[0] : a;
						for(int i = 0; i < m_alphaFrom.Length; ++i)
							m_alphaFrom[i] = a;
					}
				}
			}
		}
	}

	void Begin()
	{
		m_started = true;
		if(m_kind == Kind.Fade)
		{
			List<Renderer> renderers = new List<Renderer>();
			foreach(Renderer r in gameObject.GetComponentsInChildren<Renderer>())
				if(r.material != null)
					renderers.Add(r);
			m_renderers = renderers.ToArray();
			m_alphaFrom = new float[m_renderers.Length];
			for(int i = 0; i < m_renderers.Length; ++i)
				m_alphaFrom[i] = m_renderers[i].material.color.a;
			return;
		}
		m_from = m_get();
		m_to = m_target(m_from);
		if(m_speed > 0f && m_kind != Kind.Punch && m_kind != Kind.Shake)
			m_time = (m_to - m_from).magnitude / m_speed;
	}

	void Apply(float t)
	{
		switch(m_kind)
		{
		case Kind.Punch:
			m_set(m_from + m_to * (MathF.Sin(t * MathF.PI * 3f) * (1f - t)));
			break;
		case Kind.Shake:
			if(t >= 1f)
			{
				m_set(m_from);
			}
			else
			{
				float left = 1f - t;
				m_set(m_from + new Vector3(m_to.x * ShakeNoise(), m_to.y * ShakeNoise(), m_to.z * ShakeNoise()) * left);
			}
			break;
		case Kind.Fade:
			float fe = Ease(m_ease, t);
			for(int i = 0; i < m_renderers.Length; ++i)
			{
				if(m_renderers[i] == null || m_renderers[i].material == null)
					continue;
				Color c = m_renderers[i].material.color;
				c.a = m_alphaFrom[i] + (m_alphaTo - m_alphaFrom[i]) * fe;
				m_renderers[i].material.color = c;
			}
			break;
		default:
			m_set(m_from + (m_to - m_from) * Ease(m_ease, t));
			break;
		}
	}

	void Finish()
	{
		Kill();
		if(string.IsNullOrEmpty(m_onComplete))
			return;
		GameObject target = m_onCompleteTarget != null ? m_onCompleteTarget : gameObject;
		if(target == null)
			return;
		target.SendMessage(m_onComplete, SendMessageOptions.DontRequireReceiver);
	}

	void Kill()
	{
		s_running.Remove(this);
		if(this == null || m_stopped)
			return;
		m_stopped = true;
		Destroy(this);
	}

	void OnDestroy()
	{
		m_stopped = true;
		s_running.Remove(this);
	}

	static float ShakeNoise()
	{
		return (float)(s_shakeRandom.NextDouble() * 2.0 - 1.0);
	}

	static float DeltaAngle(float from, float to)
	{
		float d = (to - from) % 360f;
		if(d > 180f) d -= 360f;
		if(d < -180f) d += 360f;
		return d;
	}

	static float Ease(EaseType ease, float t)
	{
		switch(ease)
		{
		case EaseType.linear:
			return t;
		case EaseType.easeOutExpo:
			return t >= 1f ? 1f : 1f - MathF.Pow(2f, -10f * t);
		case EaseType.easeInOutExpo:
			if(t <= 0f) return 0f;
			if(t >= 1f) return 1f;
			return t < 0.5f ? MathF.Pow(2f, 20f * t - 10f) / 2f : (2f - MathF.Pow(2f, -20f * t + 10f)) / 2f;
		case EaseType.easeInOutSine:
			return -(MathF.Cos(MathF.PI * t) - 1f) / 2f;
		case EaseType.easeOutBack:
			float s = 1.70158f;
			float u = t - 1f;
			return 1f + (s + 1f) * u * u * u + s * u * u;
		case EaseType.easeInBounce:
			// The bounce out, run backwards.
			float b = 1f - t;
			if(b < 1f / 2.75f) return 1f - 7.5625f * b * b;
			if(b < 2f / 2.75f) { b -= 1.5f / 2.75f; return 1f - (7.5625f * b * b + 0.75f); }
			if(b < 2.5f / 2.75f) { b -= 2.25f / 2.75f; return 1f - (7.5625f * b * b + 0.9375f); }
			b -= 2.625f / 2.75f;
			return 1f - (7.5625f * b * b + 0.984375f);
		}
		return t;
	}
}
