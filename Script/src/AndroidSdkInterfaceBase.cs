using UnityEngine;

/// <summary>
/// Base of the Android channel classes: their calls into the channel SDK go through the Java side,
/// in the same way as Platform's own API calls.
/// </summary>
public class AndroidSdkInterfaceBase<T> : SdkInterfaceBase<T> where T : class, new()
{
    private const string SDK_JAVA_CLASS = "SdkApi";

    protected void _CallSdkApi(string apiName)
    {
        using (AndroidJavaObject sdk = new AndroidJavaObject(SDK_JAVA_CLASS))
        {
            sdk.Call(apiName);
        }
    }
}
