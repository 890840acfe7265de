/*
 * Log manager contract: directories are registered with an async uploader from string to
 * FileUploadResult, and ProcessNow asks for processing at once.
 */
using System;
using System.Threading.Tasks;
using DorriBex.Mobile.CommonLib.Abstractions.Results;

namespace DorriBex.Mobile.Application.User.CommonLib.Abstractions.Logging;

public interface ILogManager
{
    void ProcessNow();
    void RegisterDirectory(string directory, Func<string, Task<FileUploadResult>> uploader, bool skipNewest);
    void RegisterDefaultDirectory(Func<string, Task<FileUploadResult>> uploader);
}
