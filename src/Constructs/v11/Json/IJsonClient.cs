namespace AutoMate.Constructs.v11.Json
{
    /// <summary>
    /// Marks a client that manages a JSON document.
    /// </summary>
    public interface IJsonClient
    {
    }
}
