// Stand-in for Android's org.json (Org.Json): the app names the namespace; it calls none of its members.
namespace Org.Json
{
    public class JSONObject : Java.Lang.Object
    {
    }
}
