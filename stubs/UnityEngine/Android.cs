// Stand-in for the Android device and its Java plug-ins (UnityEngine.AndroidJavaClass / AndroidJavaObject):
// each call prints its class, method and arguments; nothing runs on a device.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine {

	public class AndroidJavaObject {
		readonly string className;

		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		public void CallStatic(string methodName, params object[] args) { Print(methodName, args); }

		public T CallStatic<T>(string methodName, params object[] args) {
			Print(methodName, args);
			return Answer<T>(methodName, args);
		}

		public T Call<T>(string methodName, params object[] args) {
			Print(methodName, args);
			return Answer<T>(methodName, args);
		}

		public T GetStatic<T>(string fieldName) {
			Print(fieldName, null);
			return Answer<T>(fieldName, null);
		}

		void Print(string member, object[] args) {
			Console.WriteLine("Android: " + className + "." + member + (args == null ? string.Empty : "(" + string.Join(", ", args) + ")"));
		}

		// An object answers with a stand-in object; Settings.Secure's android_id is a stable id of this machine
		// and this PlayerPrefs file, which stands for one device's storage.
		static T Answer<T>(string member, object[] args) {
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(member);
			if (typeof(T) == typeof(string) && args != null && Array.IndexOf(args, "android_id") >= 0) {
				byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + Path.GetFullPath(PlayerPrefs.path)));
				return (T)(object)Convert.ToHexString(hash, 0, 8).ToLowerInvariant();
			}
			return default(T);
		}

		public override string ToString() { return className; }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) { }
	}
}
