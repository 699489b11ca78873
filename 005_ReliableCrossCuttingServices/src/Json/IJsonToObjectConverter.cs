/*
 * Contract for turning a JSON string back into a T.
 */
namespace Reliable.CrossCuttingServices.Json
{
    public interface IJsonToObjectConverter
    {
        T FromJson<T>(string json);
    }
}
