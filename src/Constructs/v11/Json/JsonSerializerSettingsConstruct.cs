namespace AutoMate.Constructs.v11.Json
{
    /// <summary>
    /// The serializer settings that a caller hands to <c>JsonClient.ToText</c>.
    /// </summary>
    public class JsonSerializerSettingsConstruct
    {
    }
}
