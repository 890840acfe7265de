/*
 * Calls InjectType for the activity's or fragment's own type and each base type, stopping before
 * Activity or Fragment. This way, members declared in intermediate base classes are injected too.
 */
using Android.App;

using AndroidX.Fragment.App;

using DorriBex.Mobile.CommonLib.Contexts;

namespace DorriBex.Mobile.CommonLib.Droid.Contexts;

public class DiContext : DiContextBase
{
    public DiContext(Activity o)
    {
        var type = o.GetType();
        do
        {
            InjectType(type, o);
            type = type.BaseType!;
        } while (type != typeof(Activity) && type != null);
    }
        
    public DiContext(Fragment o)
    {
        var type = o.GetType();
        do
        {
            InjectType(type, o);
            type = type.BaseType!;
        } while (type != typeof(Fragment) && type != null);
    }
}
