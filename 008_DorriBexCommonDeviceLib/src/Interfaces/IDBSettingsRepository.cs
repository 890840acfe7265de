/*
 * Typed key-value settings store: each Value_Set overload writes one type under a string key, and
 * each Value_Get overload reads it back. Each Value_Get overload takes a default of the same type,
 * and the type of that default is what selects which overload is called.
 */
using NodaTime;
using System;

namespace DorriBex.Common.DeviceLib.Interfaces
{
  public interface IDBSettingsRepository
  {

    void Value_Set(string key, string newValue);
    void Value_Set(string key, Guid newValue);
    void Value_Set(string key, int newValue);
    void Value_Set(string key, long newValue);
    void Value_Set(string key, bool newValue);

    void Value_Set(string key, Instant newValue);
    void Value_Set(string key, LocalDateTime newValue);
    void Value_Set(string key, LocalDate newValue);

    string Value_Get(string key, string defaultValue);
    Guid Value_Get(string key, Guid defaultValue);
    int Value_Get(string key, int defaultValue);
    long Value_Get(string key, long defaultValue);
    bool Value_Get(string key, bool defaultValue);

    Instant Value_Get(string key, Instant defaultValue);
    LocalDateTime Value_Get(string key, LocalDateTime defaultValue);
    LocalDate Value_Get(string key, LocalDate defaultValue);
    /// <summary>
    /// The generic form covers types without a dedicated overload; T is inferred from the default
    /// passed in.
    /// </summary>
    T Value_Get<T>(string key, T defaultValue);
  }
}
