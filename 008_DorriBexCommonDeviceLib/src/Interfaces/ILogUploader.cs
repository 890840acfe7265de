/*
 * Uploads one log file by path asynchronously, returning a FileUploadResponse.
 */
using System.Threading.Tasks;
using DorriBex.Common.DeviceLib.Responses;

namespace DorriBex.Common.DeviceLib.Interfaces
{
  public interface ILogUploader
  {
    Task<FileUploadResponse> LogFileUploadAsync(string file);
  }
}
