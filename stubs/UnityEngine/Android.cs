// Part of the stand-in for the Unity engine: the bridge to the phone's Java classes. Each call is written to the
// log as "class.method(arguments)"; the phone SDK's calls to the device's own log, which the game's log switch
// does not close. The phone SDK's helper class answers through its stand-in (SuperSDKDevice.cs);
// any other class reaches no device, and its calls that return give the type's empty value ("" for a string).
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        internal string className { get; private set; }
        bool IsSuperSDK { get { return className == SuperSDKDevice.ClassName; } }
        public void Call(string methodName, params object[] args)
        {
            Log(methodName, args);
            if (IsSuperSDK) SuperSDKDevice.Call(methodName, args);
        }
        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            Log(methodName, args);
            string answer = IsSuperSDK ? SuperSDKDevice.Ask(methodName, args) : "";
            return typeof(ReturnType) == typeof(string) ? (ReturnType)(object)answer : default(ReturnType);
        }
        void Log(string methodName, object[] args)
        {
            string line = className + "." + methodName + "(" + string.Join(", ", args) + ")";
            if (IsSuperSDK) SuperSDKDevice.Log(line);
            else Debug.Log(line);
        }
    }
}
