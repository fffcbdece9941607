// Stand-in for the Unity engine (UnityEngine): MonoBehaviour (scripts: lifecycle messages, coroutines, Invoke).
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal override void OnLifecycle(string message)
		{
			Messages.Call(this, message, null, false);
		}

		internal override void OnDeactivated()
		{
			Coroutines.StopAll(this);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Coroutines.Start(this, routine);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			var methods = Messages.Find(GetType(), methodName);
			foreach (var m in methods)
			{
				if (!typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
					continue;
				object[] args = m.GetParameters().Length == 1 ? new object[] { null } : null;
				var routine = (IEnumerator)m.Invoke(this, System.Reflection.BindingFlags.DoNotWrapExceptions, null, args, null);
				return Coroutines.Start(this, routine);
			}
			Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
			return null;
		}

		public void Invoke(string methodName, float time)
		{
			Coroutines.AddInvoke(this, methodName, time);
		}
	}
}
