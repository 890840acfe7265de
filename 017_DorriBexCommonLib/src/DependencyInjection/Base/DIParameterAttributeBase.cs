/*
 * Abstract, data-free base for parameter-level attributes; only derived attribute types can be
 * applied.
 */
using System;

namespace DorriBex.CommonLib.DependencyInjection.Base
{
	[AttributeUsage(AttributeTargets.Parameter)]
	public abstract class DIParameterAttributeBase  : Attribute
	{
		protected DIParameterAttributeBase ()
		{
		}
	}

}
