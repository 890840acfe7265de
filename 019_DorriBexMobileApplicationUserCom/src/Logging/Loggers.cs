using Microsoft.Extensions.Logging;

namespace DorriBex.Mobile.Application.User.CommonLib.Abstractions.Logging;

// Category loggers the app registers one each of (020 Common/Logging/Logger implements all four).
public interface IGeneralLogger : ILogger { }
public interface IBluetoothLogger : ILogger { }
public interface IDetectionLogger : ILogger { }
public interface ISyncLogger : ILogger { }
