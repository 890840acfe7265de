#pragma warning disable 1591

namespace DorriBex.Mobile.Application.User.Droid
{
	/// <summary>
	/// Stub class to quieten Resource.Designer.cs error in ide.
	/// </summary>
	public partial class Resource : global::_Microsoft.Android.Resource.Designer.ResourceConstant
	{
	}
}
#pragma warning restore 1591
