namespace Reliable.CrossCuttingServices.Json
{
    /// <summary>
    /// Turns objects into JSON and back through Json.NET.
    /// </summary>
    public class JsonConverter : IObjectToJsonConverter, IJsonToObjectConverter
    {
        public string ToJson(object value)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(value);
        }

        public T FromJson<T>(string json)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
        }
    }
}
