/*
 * Reads and writes named settings as text. Each typed overload forwards to one generic read or one
 * generic write, and both convert through the type's TypeDescriptor converter using the invariant
 * culture. A read falls back to the caller's default only when there is no stored value.
 */
using System.ComponentModel;
using Microsoft.Extensions.DependencyInjection;
using NodaTime;
using DorriBex.Common.DeviceLib.Interfaces;

namespace DorriBex.Common.DeviceLib.DAL
{
    /// <summary>
    /// Typed settings over the program's own Setting table (IDBRepositoryBase), each value kept as
    /// its invariant text. Each call uses its own scope, so the repository can be a singleton.
    /// </summary>
    public class DBSettingsRepository : IDBSettingsRepository
    {
        private readonly IServiceProvider _serviceProvider;

        public DBSettingsRepository(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        /// <summary>
        /// For example, stored text "42" read with Value_Get(key, -1) converts to 42, and with no
        /// row the result is -1. Text the converter cannot parse is not caught here, so the error
        /// reaches the caller instead of becoming the default.
        /// </summary>
        public T Value_Get<T>(string key, T defaultValue)
        {
            using var scope = _serviceProvider.CreateScope();
            // The ?. gives null both when the row is missing and when its Value is null, and both
            // cases return the default.
            var value = scope.ServiceProvider.GetRequiredService<IDBRepositoryBase>().Setting_Get(key)?.Value;
            return value == null ? defaultValue : (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(value);
        }

        /// <summary>
        /// Private, so only the types with a Value_Set overload can be written, while the public
        /// Value_Get&lt;T&gt; accepts any T.
        /// </summary>
        private void Set<T>(string key, T value)
        {
            using var scope = _serviceProvider.CreateScope();
            scope.ServiceProvider.GetRequiredService<IDBRepositoryBase>().Setting_Set(key, TypeDescriptor.GetConverter(typeof(T)).ConvertToInvariantString(value));
        }

        public void Value_Set(string key, string newValue) => Set(key, newValue);
        public void Value_Set(string key, Guid newValue) => Set(key, newValue);
        public void Value_Set(string key, int newValue) => Set(key, newValue);
        public void Value_Set(string key, long newValue) => Set(key, newValue);
        public void Value_Set(string key, bool newValue) => Set(key, newValue);
        public void Value_Set(string key, Instant newValue) => Set(key, newValue);
        public void Value_Set(string key, LocalDateTime newValue) => Set(key, newValue);
        public void Value_Set(string key, LocalDate newValue) => Set(key, newValue);

        /// <summary>
        /// These overloads let the default's type choose the target type, for example -1L reads a
        /// long.
        /// </summary>
        public string Value_Get(string key, string defaultValue) => Value_Get<string>(key, defaultValue);
        public Guid Value_Get(string key, Guid defaultValue) => Value_Get<Guid>(key, defaultValue);
        public int Value_Get(string key, int defaultValue) => Value_Get<int>(key, defaultValue);
        public long Value_Get(string key, long defaultValue) => Value_Get<long>(key, defaultValue);
        public bool Value_Get(string key, bool defaultValue) => Value_Get<bool>(key, defaultValue);
        public Instant Value_Get(string key, Instant defaultValue) => Value_Get<Instant>(key, defaultValue);
        public LocalDateTime Value_Get(string key, LocalDateTime defaultValue) => Value_Get<LocalDateTime>(key, defaultValue);
        public LocalDate Value_Get(string key, LocalDate defaultValue) => Value_Get<LocalDate>(key, defaultValue);
    }
}
