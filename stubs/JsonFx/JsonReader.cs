// Stand-in for JsonFx's JsonReader: Deserialize hands on to Newtonsoft.Json. A JSON string gives the plain string, an object a Dictionary<string, object>, an array an object[].
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JsonFx.Json
{
	public class JsonReader
	{
		public static object Deserialize(string value)
		{
			using (JsonTextReader reader = new JsonTextReader(new StringReader(value)) { DateParseHandling = DateParseHandling.None })
				return ToPlain(JToken.ReadFrom(reader));
		}

		static object ToPlain(JToken token)
		{
			switch (token.Type)
			{
			case JTokenType.Object:
				Dictionary<string, object> result = new Dictionary<string, object>();
				foreach (JProperty p in ((JObject)token).Properties())
					result[p.Name] = ToPlain(p.Value);
				return result;
			case JTokenType.Array:
				return token.Select(ToPlain).ToArray();
			default:
				return ((JValue)token).Value;
			}
		}
	}
}
