// Stand-in for the Unity engine's Android bridge. There is no device: an object prints each call it
// gets as class.method(arguments), a static field or call gives a new object named after it, and a
// runnable handed to a call is run.
using System;

namespace UnityEngine {
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject : IDisposable {
		protected readonly string nome;
		public AndroidJavaObject(string className) => nome = className;

		public void Call(string methodName, params object[] args) {
			Console.WriteLine("[android] " + nome + "." + methodName + "(" + string.Join(", ", Array.ConvertAll(args, a => a is AndroidJavaObject o ? o.nome : a)) + ")");
			foreach (object a in args) (a as AndroidJavaRunnable)?.Invoke();
		}
		public T CallStatic<T>(string methodName, params object[] args) {
			Call(methodName, args);
			return (T)(object)new AndroidJavaObject(nome + "." + methodName);
		}
		public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(nome + "." + fieldName);
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) { }
	}
}
