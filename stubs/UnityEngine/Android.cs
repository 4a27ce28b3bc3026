// Part of the stand-in for the Unity engine: the bridge to the phone's Java SDK, which reaches no device:
// calls go nowhere and calls that return give the type's empty value ("" for a string: a device that answers nothing).
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        internal string className { get; private set; }
        public void Call(string methodName, params object[] args) { }
        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            return typeof(ReturnType) == typeof(string) ? (ReturnType)(object)"" : default(ReturnType);
        }
    }
}
