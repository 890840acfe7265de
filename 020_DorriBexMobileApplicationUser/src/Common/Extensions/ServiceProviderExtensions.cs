/*
 * Picks the submit or detail service for a form type by resolving the booking or permit interface
 * from the service provider. Both methods use the same two-case switch.
 */
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Extensions;

public static class ServiceProviderExtensions
{
    public static IFormSubmitService GetFormSubmit(this IServiceProvider serviceProvider, FormTypeEnum type)
    {
        switch (type)
        {
            case FormTypeEnum.Booking:
                return serviceProvider.GetRequiredService<IBookingFormSubmitService>();
            case FormTypeEnum.Permit:
                return serviceProvider.GetRequiredService<IPermitFormSubmitService>();
            default:
                // Any other FormTypeEnum value throws. GetRequiredService also throws if the
                // matching interface was never registered.
                throw new ArgumentException($"Unknown form type {type}");
        }
    }

    public static IFormDetailService GetFormDetail(this IServiceProvider serviceProvider, FormTypeEnum type)
    {
        switch (type)
        {
            case FormTypeEnum.Booking:
                return serviceProvider.GetRequiredService<IBookingFormDetailService>();
            case FormTypeEnum.Permit:
                return serviceProvider.GetRequiredService<IPermitFormDetailService>();
            default:
                throw new ArgumentException($"Unknown form type {type}");
        }
    }
}
