/*
 * Declares an empty public class with no members or behaviour.
 */
namespace DorriBex.Mobile.CommonLib.Droid
{
    public class Locator
    {
    }
}
