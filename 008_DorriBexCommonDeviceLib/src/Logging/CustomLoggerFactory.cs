using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace DorriBex.Common.DeviceLib.Logging
{
    public class CustomLoggerFactory : ILoggerFactory
    {
        private readonly LoggerFactory _baseFactory;

        // constructor
        public CustomLoggerFactory(IEnumerable<ILoggerProvider> providers,
                            IOptionsMonitor<LoggerFilterOptions> filterOption)
        {
            _baseFactory = new LoggerFactory(providers, filterOption);
        }

        public ILogger CreateLogger(string categoryName)
        {
            // Categories under DorriBex keep only the part after the last dot, e.g.
            // "DorriBex.Common.Foo" becomes "Foo".
            if (categoryName.StartsWith("DorriBex"))
            {
                // Find the index of the last '.' character
                int lastPeriod = categoryName.LastIndexOf('.');

                // If the last '.' is found and it's not the last character in the string
                if (lastPeriod != -1 && lastPeriod + 1 < categoryName.Length)
                {
                    // Start the string from the position after the last '.'
                    categoryName = categoryName.Substring(lastPeriod + 1);
                }
            }
            else
            {
                // Other categories keep the first segment and the last segment, e.g.
                // "Microsoft.Extensions.Http.Client" becomes "Microsoft.Client".
                int firstPeriod = categoryName.IndexOf('.');
                int lastPeriod = categoryName.LastIndexOf('.');

                // If there are at least two '.' and they are not the same character
                if (firstPeriod != lastPeriod && firstPeriod != -1 && lastPeriod != -1)
                {
                    // Keep the string up to and including the first '.' and append from the last '.'
                    categoryName = categoryName.Substring(0, firstPeriod + 1) + categoryName.Substring(lastPeriod);
                }
                // If there's only one '.', no truncation is necessary (else case is effectively handled by not modifying categoryName)
            }

            // Shortened names can collide, in which case different sources share a category and
            // its filter rules.
            return _baseFactory.CreateLogger(categoryName);
        }

        public void AddProvider(ILoggerProvider provider)
        {
            _baseFactory.AddProvider(provider);
        }

        public void Dispose()
        {
            _baseFactory.Dispose();
        }
    }
}
