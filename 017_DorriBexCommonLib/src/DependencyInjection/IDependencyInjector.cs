/*
 * Two-phase contract. RegisterAuto takes an IServiceCollection and an Assembly and returns a
 * collection, while the Initialise overloads take an IServiceProvider. Because a provider is built
 * from a collection, registration has to come before initialisation.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;

namespace DorriBex.CommonLib.DependencyInjection
{
	public interface IDependencyInjector
	{
		IServiceCollection RegisterAuto(IServiceCollection serviceCollection, Assembly assembly);

		Task Initialise(IServiceProvider serviceProvider);
		IServiceProvider PriorityInitialisation_Add<T>(IServiceProvider serviceProvider) where T : class;
		Task Initialise(IServiceProvider serviceProvider, Dictionary<Type, object> attributes);
	}
}
