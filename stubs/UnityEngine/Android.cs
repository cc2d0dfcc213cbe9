// Stand-in for the phone's Android side (AndroidJavaClass, AndroidJavaObject). Only MpJVMBridge
// calls it, and this desktop build takes the mock bridge, so every call says there is no Android.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		internal AndroidJavaObject () { }

		static NotSupportedException NoAndroid () { return new NotSupportedException ("There is no Android runtime here."); }

		public FieldType GetStatic<FieldType> (string fieldName) { throw NoAndroid (); }

		public ReturnType CallStatic<ReturnType> (string methodName, params object[] args) { throw NoAndroid (); }

		public void CallStatic (string methodName, params object[] args) { throw NoAndroid (); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) { }
	}
}

namespace UnityEngine.SocialPlatforms
{
	// Only imported by GameOverController; nothing in it is used, and this type only makes the
	// namespace exist.
	static class Namespace { }
}
