// Stand-in for Unity's Android bridge (UnityEngine.AndroidJavaClass/AndroidJavaObject) and the Java side of the pay SDK's activity: records every call and answers the pay SDK's calls through UnitySendMessage, unpaid; not Unity's or the SDK's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public static readonly List<string> StandInCalls = new List<string>();
        public static string StandInReceiver = "LorbetraPay";
        public static void StandInReset() { StandInCalls.Clear(); StandInReceiver = "LorbetraPay"; }

        public readonly string className;
        public AndroidJavaObject(string className) { this.className = className; }

        public T GetStatic<T>(string field)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + field);
            // Any type other than AndroidJavaObject gives its default in this stub, unlike Unity,
            // which reads the Java static field's value.
            return default;
        }

        public void Call(string method, params object[] args)
        {
            string c = method + "(" + string.Join(",", args ?? new object[0]) + ")";
            StandInCalls.Add(c);
            Debug.Log("[Java] " + className + "." + c);
            if (method == "u3dToJava_initQuest") Answer("javaToU3d_InitEnd", null);
            else if (method == "u3dToJava_msg") Answer("javaToU3d_back", "fail");
        }

        // UnitySendMessage(receiver, method, arg)
        static void Answer(string method, string arg)
        {
            GameObject go = StandInReceiver == null ? null : GameObject.Find(StandInReceiver);
            if (go == null) { Debug.LogWarning("[Java] UnitySendMessage: no object " + StandInReceiver + " for " + method); return; }
            if (arg == null) go.SendMessage(method); else go.SendMessage(method, arg);
        }

        /// <summary>
        /// Releases nothing in this stub, whereas Unity's Dispose frees the underlying Java object
        /// reference.
        /// </summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
