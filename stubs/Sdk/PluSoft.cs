// Stand-in for PluSoft.Utils.JSON (the MiniUI JSON helper DLL): objects to JSON text and back, with
// objects read as Hashtable and arrays as ArrayList; the work is handed on to Newtonsoft.Json.
using System.Collections;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PluSoft.Utils
{
    public static class JSON
    {
        public static string Encode(object value)
        {
            return JsonConvert.SerializeObject(value, new JsonSerializerSettings { DateFormatString = "yyyy-MM-dd HH:mm:ss" });
        }

        public static object Decode(string json)
        {
            if (string.IsNullOrEmpty(json))
                return null;
            return ToPlain(JToken.Parse(json));
        }

        private static object ToPlain(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    Hashtable ht = new Hashtable();
                    foreach (JProperty p in ((JObject)token).Properties())
                        ht[p.Name] = ToPlain(p.Value);
                    return ht;
                case JTokenType.Array:
                    ArrayList al = new ArrayList();
                    foreach (JToken item in (JArray)token)
                        al.Add(ToPlain(item));
                    return al;
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return null;
                default:
                    return ((JValue)token).Value;
            }
        }
    }
}
