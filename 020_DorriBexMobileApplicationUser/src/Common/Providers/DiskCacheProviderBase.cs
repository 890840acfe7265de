/*
 * Stores byte arrays as files in a subdirectory of the Android app cache directory, for subclasses
 * that add typed save and load methods on top. Every read, write and clear runs under one lock.
 * Failures are logged and turned into a null or false result rather than thrown.
 */
using System;
using System.IO;

using Android.Content;

using Microsoft.Extensions.Logging;

using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Logging;

namespace DorriBex.Mobile.Application.User.Common.Providers
{
    public abstract class DiskCacheProviderBase
    {
        protected readonly IGeneralLogger _generalLogger;

        private readonly string _cacheDirectory;
        /// <summary>
        /// Static, so one lock is shared by every instance of every subclass, even instances that
        /// use different directories.
        /// </summary>
        private static readonly object _lock;

        static DiskCacheProviderBase()
        {
            _lock = new object();
        }

        protected DiskCacheProviderBase(
            Context appContext,
            IGeneralLogger generalLogger,
            string cacheDirectoryRelativePath)
        {
            _cacheDirectory = $"{appContext.CacheDir}/{cacheDirectoryRelativePath}";
            _generalLogger = generalLogger;
            
            // Created up front so that Save can write without checking for the directory; an
            // existing directory is left as it is.
            Directory.CreateDirectory(_cacheDirectory);
        }

        /// <summary>
        /// Removes the directory with all its files and recreates it empty, so later saves still
        /// find it.
        /// </summary>
        public void Clear()
        {
            lock (_lock)
            {
                if (Directory.Exists(_cacheDirectory))
                {
                    Directory.Delete(_cacheDirectory, true);
                }
                Directory.CreateDirectory(_cacheDirectory);
            }
        }

        /// <summary>
        /// Returns null on any read failure, including a file that was never saved, so callers
        /// treat null as a cache miss.
        /// </summary>
        public byte[] Retrieve(string fileName)
        {
            lock (_lock)
            {
                try
                {
                    return System.IO.File.ReadAllBytes(GetFilePath(fileName));
                }
                catch (Exception ex)
                {
                    _generalLogger.LogInformation(
                        "Failed to retrieve from disk cache. {FileName} {Exception}",
                        fileName,
                        ex.Message);
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns false instead of throwing when the write fails; an existing file with the same
        /// name is overwritten.
        /// </summary>
        public bool Save(string fileName, byte[] data)
        {
            lock (_lock)
            {
                try
                {
                    System.IO.File.WriteAllBytes(GetFilePath(fileName), data);
                    return true;
                }
                catch (Exception ex)
                {
                    _generalLogger.LogInformation(
                        "Failed to save to disk cache. {FileName} {Exception}",
                        fileName,
                        ex.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// Joins the cache directory and the file name with a slash; for the image cache, key abc
        /// maps to CacheDir/Images/abc.
        /// </summary>
        private string GetFilePath(string filename)
        {
            return _cacheDirectory + "/" + filename;
        }
    }
}
