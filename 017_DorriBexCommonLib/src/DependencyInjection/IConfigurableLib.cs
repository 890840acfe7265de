/*
 * Contract for a library that configures itself from a single development-or-not flag.
 */
using Microsoft.Extensions.DependencyInjection;

namespace DorriBex.CommonLib.DependencyInjection
{
	public interface IConfigurableLib
	{
		void Configure(bool isDevelopment);
	}
}
