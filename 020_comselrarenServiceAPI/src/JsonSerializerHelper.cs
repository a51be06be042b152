using Newtonsoft.Json;

static class JsonSerializerHelper
{
    public static TObj JsonDeserialize<TObj>(this string json) where TObj : class
    {
        return JsonConvert.DeserializeObject<TObj>(json);
    }

    public static string JsonSerialize(this object obj)
    {
        return JsonConvert.SerializeObject(obj);
    }
}
