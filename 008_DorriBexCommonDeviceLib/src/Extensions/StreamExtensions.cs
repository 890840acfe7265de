/*
 * Copies a seekable stream from its start into another stream in chunks, printing the running byte
 * count to the console.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace DorriBex.Common.DeviceLib.Extensions
{
    public static class StreamExtensions
    {
        public static async Task WriteToStreamAsync(this Stream sourceStream, Stream destinationStream, int bufferSize = 1024)
        {
            sourceStream.Position = 0;
            byte[] buffer = new byte[bufferSize];
            int bytesRead;
            var progress = 0;

            while ((bytesRead = await sourceStream.ReadAsync(buffer, 0, buffer.Length)) > 0)
            {
                await destinationStream.WriteAsync(buffer, 0, bytesRead);
                progress += bytesRead;
                // Printed only when the total is an exact multiple of 100 buffers, e.g. 102400
                // bytes with the default size of 1024.
                if (progress % (bufferSize * 100) == 0) Console.WriteLine(progress);
            }
        }
    }
}
