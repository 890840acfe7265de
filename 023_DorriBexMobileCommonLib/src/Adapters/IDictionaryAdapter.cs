/*
 * Maps between positions and entries: the string value or K key at a position, and the position of
 * a key.
 */
namespace DorriBex.Mobile.CommonLib.Adapters;

public interface IDictionaryAdapter<K>
{
    string GetValue(int position);
    K GetKey(int position);
    int GetPositionOf(K key);
}
