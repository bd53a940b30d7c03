// Stand-in for Unity's bridge to Java (AndroidJavaClass, AndroidJavaObject, JavaVM). There is no
// Java VM: each Java class the game names is a C# class in JavaSide.cs, whose methods are called
// by name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class JavaVM
	{
		public static int AttachCurrentThread() { return 0; }
	}

	public class AndroidJavaObject
	{
		internal object target;
		internal AndroidJavaObject(object target) { this.target = target; }

		internal static object Invoke(Type type, object target, string method, object[] args)
		{
			MethodInfo m = type.GetMethod(method, (target == null ? BindingFlags.Static : BindingFlags.Instance) | BindingFlags.Public);
			if (m == null) throw new Exception("java.lang.NoSuchMethodError: " + type.Name + "." + method);
			for (int i = 0; i < args.Length; i++)
				if (args[i] is AndroidJavaObject) args[i] = ((AndroidJavaObject)args[i]).target;
			object r = m.Invoke(target, args);
			return r != null && !(r is bool) && !(r is int) && !(r is string) ? new AndroidJavaObject(r) : r;
		}
		public void Call(string method, params object[] args) { Invoke(target.GetType(), target, method, args); }
		public T Call<T>(string method, params object[] args) { return (T)Invoke(target.GetType(), target, method, args); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		static Dictionary<string, Type> classes = new Dictionary<string, Type>
		{
			{ "com.tapjoy.TapjoyLog", typeof(JavaSide.TapjoyLog) },
			{ "com.unity3d.player.UnityPlayer", typeof(JavaSide.UnityPlayer) },
			{ "com.tapjoy.TapjoyConnect", typeof(JavaSide.TapjoyConnect) },
		};
		Type type;
		public AndroidJavaClass(string className) : base(null)
		{
			if (!classes.TryGetValue(className, out type)) throw new Exception("java.lang.ClassNotFoundException: " + className);
		}
		public void CallStatic(string method, params object[] args) { Invoke(type, null, method, args); }
		public T CallStatic<T>(string method, params object[] args) { return (T)Invoke(type, null, method, args); }
		/// <summary>
		/// Every field is wrapped as an AndroidJavaObject, so other T fail; Unity's GetStatic also
		/// returns ints, bools and strings directly.
		/// </summary>
		public T GetStatic<T>(string field)
		{
			object v = type.GetField(field).GetValue(null);
			return (T)(object)new AndroidJavaObject(v);
		}
	}
}
