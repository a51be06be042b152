using Newtonsoft.Json;

public static class JsonSerializerHelper
{
    /// <summary>
    /// A serializer that skips members it can not read instead of failing, for JSON kept in
    /// settings that an older or newer program wrote.
    /// </summary>
    public static readonly JsonSerializer ErrorTolerantSerializer = JsonSerializer.Create(new JsonSerializerSettings
    {
        Error = (sender, e) => e.ErrorContext.Handled = true
    });

    /// <summary>
    /// Uses default settings, not ErrorTolerantSerializer, so unreadable members throw here.
    /// </summary>
    public static TObj JsonDeserialize<TObj>(this string json) where TObj : class
    {
        return JsonConvert.DeserializeObject<TObj>(json);
    }

    public static string JsonSerialize(this object obj)
    {
        return JsonConvert.SerializeObject(obj);
    }
}
