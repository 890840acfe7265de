/*
 * Creates a new dependency-injection scope and attaches that scope's correlation context to its
 * logger through CorrelationScope; one variant first carries the caller's correlation Id over. The
 * scope is returned through an out parameter and the caller must dispose it.
 */
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.DeviceLib.Services;
using NodaTime;
using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace DorriBex.Common.DeviceLib.Extensions
{
    public static class IServiceProviderExtension
    {



        public static void CreateCorrelatedScopeSameId(this IServiceProvider serviceProvider,out IServiceScope newServiceScope)
        {
            // Read from the caller's provider before the new scope exists, so the Id is the
            // calling scope's.
            var currentId=serviceProvider.GetRequiredService<ICorrelationContext>().Id;
            newServiceScope=serviceProvider.GetRequiredService<IServiceScopeFactory>().CreateScope();

            var newCorrelationContext=newServiceScope.ServiceProvider.GetRequiredService<ICorrelationContext>();

            // A null or empty Id is not copied; the new context then keeps its own starting Id, as
            // in CreateCorrelatedScope.
            if(!string.IsNullOrEmpty(currentId))
                newCorrelationContext.Id_Set(currentId);

            newServiceScope.ServiceProvider.GetRequiredService<ILogger>().CorrelationScope(newCorrelationContext);    
        }

        public static void CreateCorrelatedScope(this IServiceProvider serviceProvider,out IServiceScope newServiceScope)
        {
            newServiceScope=serviceProvider.GetRequiredService<IServiceScopeFactory>().CreateScope();

            var newCorrelationContext=newServiceScope.ServiceProvider.GetRequiredService<ICorrelationContext>();
            newServiceScope.ServiceProvider.GetRequiredService<ILogger>().CorrelationScope(newCorrelationContext);    
        }

    }
}
