/*
 * Decodes JSON through LitJson's JsonData tree, then turns it recursively into Hashtable,
 * ArrayList, string, bool, double, long or int values. Encoding hands the object straight to
 * JsonMapper.
 */
using System.Collections;
using LitJson;

/// <summary>
/// JSON text to and from Hashtable (objects), ArrayList (arrays) and plain values, over LitJson.
/// Text that is not JSON decodes to null.
/// </summary>
public class MiniJSON
{
    public static object jsonDecode(string strJson)
    {
        try
        {
            return ToPlain(JsonMapper.ToObject(strJson));
        }
        catch (JsonException)
        {
            // Only JsonException is caught, so any other exception from ToObject still reaches the
            // caller.
            return null;
        }
    }

    public static string jsonEncode(object kObject)
    {
        return JsonMapper.ToJson(kObject);
    }

    private static object ToPlain(JsonData kData)
    {
        if (kData == null)
            return null;
        if (kData.IsObject)
        {
            Hashtable kTable = new Hashtable();
            foreach (string strKey in kData.Keys)
                kTable[strKey] = ToPlain(kData[strKey]);
            return kTable;
        }
        if (kData.IsArray)
        {
            ArrayList kList = new ArrayList();
            for (int i = 0; i < kData.Count; i++)
                kList.Add(ToPlain(kData[i]));
            return kList;
        }
        if (kData.IsString) return (string)kData;
        if (kData.IsBoolean) return (bool)kData;
        // Each number keeps the kind LitJson parsed it as, for example 1.5 comes back as a double
        // rather than an int.
        if (kData.IsDouble) return (double)kData;
        if (kData.IsLong) return (long)kData;
        if (kData.IsInt) return (int)kData;
        // A JsonData of none of the handled kinds comes back as null.
        return null;
    }
}
