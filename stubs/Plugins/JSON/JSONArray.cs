// Stand-in for the game's JSON helper JSONArray: a JSON array as a list of its values
// (same value types as JSONObject); ToString() gives the JSON text.
using System.Collections.Generic;
using Newtonsoft.Json;

public class JSONArray : List<object>
{
    public override string ToString()
    {
        return JsonConvert.SerializeObject(this);
    }
}
