// Stand-in for the game's JSON helper JSONConvert: parses JSON text with Newtonsoft.Json
// into JSONObject / JSONArray trees.
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public static class JSONConvert
{
    /// <summary>The object in the text; null when the text is empty or holds no object.</summary>
    public static JSONObject DeserializeObject(string json)
    {
        if (string.IsNullOrEmpty(json)) return null;
        return Convert(Parse(json)) as JSONObject;
    }

    /// <summary>The array in the text; null when the text is empty or holds no array.</summary>
    public static JSONArray DeserializeArray(string json)
    {
        if (string.IsNullOrEmpty(json)) return null;
        return Convert(Parse(json)) as JSONArray;
    }

    /// <summary>Reads the text as written: date-like strings stay strings.</summary>
    static JToken Parse(string json)
    {
        JsonTextReader reader = new JsonTextReader(new StringReader(json));
        reader.DateParseHandling = DateParseHandling.None;
        return JToken.ReadFrom(reader);
    }

    static object Convert(JToken token)
    {
        JObject obj = token as JObject;
        if (obj != null)
        {
            JSONObject result = new JSONObject();
            foreach (JProperty p in obj.Properties()) result[p.Name] = Convert(p.Value);
            return result;
        }
        JArray arr = token as JArray;
        if (arr != null)
        {
            JSONArray result = new JSONArray();
            foreach (JToken t in arr) result.Add(Convert(t));
            return result;
        }
        JValue val = token as JValue;
        return val != null ? val.Value : null;
    }
}
