/*
 * Contract for turning any object into its JSON text.
 */
namespace Reliable.CrossCuttingServices.Json
{
    public interface IObjectToJsonConverter
    {
        string ToJson(object value);
    }
}
