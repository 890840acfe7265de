/*
 * Declares a class whose only member is an empty parameterless constructor.
 */
using System.Net.Http.Headers;

namespace DorriBex.Common.DeviceLib.Http
{
	public class DefaultHttpClient
	{
		public DefaultHttpClient()
		{
		}
	}
}
