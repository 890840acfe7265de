#pragma warning disable 1591

namespace DorriBex.Mobile.BluetoothLib.HAL.Droid {

	// Clone of _Microsoft.Android.Resource.Designer.Resource
	public partial class Resource: _Microsoft.Android.Resource.Designer.Resource {
	}
}
#pragma warning restore 1591
