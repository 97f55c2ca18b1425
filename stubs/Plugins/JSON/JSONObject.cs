// Stand-in for the game's JSON helper JSONObject: a JSON object as a dictionary of its members.
// Values are JSONObject, JSONArray, string, long, double, bool or null; ToString() gives the JSON text.
using System.Collections.Generic;
using Newtonsoft.Json;

public class JSONObject : Dictionary<string, object>
{
    public override string ToString()
    {
        return JsonConvert.SerializeObject(this);
    }
}
