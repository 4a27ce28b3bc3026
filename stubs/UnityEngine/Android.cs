// Part of the stand-in for the Unity engine: the bridge to the phone's Java SDK, which reaches no device:
// calls go nowhere and calls that return give the type's empty value ("" for a string: a device that answers nothing).
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        internal string className { get; private set; }
        // No device answers: each call is only written to the log, as "class.method(arguments)".
        public void Call(string methodName, params object[] args)
        {
            Debug.Log(className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }
        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            return typeof(ReturnType) == typeof(string) ? (ReturnType)(object)"" : default(ReturnType);
        }
    }
}
