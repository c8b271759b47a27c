using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Synenia.SoftwareManager.Utils;
using System.Runtime.CompilerServices;

namespace Synenia.SoftwareManager.AppInfo
{
    /// <summary>
    /// Provides information about the application, such as version and assemblies.
    /// </summary>
    public class ApplicationInfoService : IApplicationInfoService
    {
        /// <summary>
        ///     Application information service static instance
        /// </summary>
        private static readonly IApplicationInfoService _instance;

        /// <summary>
        ///     List of ignored assemblies, that aren't processed
        /// </summary>
        private readonly IList<string> _ignoredAssemblies;

        /// <summary>
        ///     Mutex to lock this service instance
        /// </summary>
        private readonly object _mutex;

        /// <summary>
        ///     Entry assembly used to provide structural information
        /// </summary>
        private readonly Assembly _entryAssembly;

        /// <summary>
        ///     Cache of current application info
        /// </summary>
        private ApplicationInfo _applicationInfo;

        /// <summary>
        ///     Static constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static ApplicationInfoService()
        {
            _instance = new ApplicationInfoService();
        }

        public static IApplicationInfoService Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _instance; }
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ApplicationInfoService" /> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ApplicationInfoService(Assembly entryAssembly = null)
        {
                _ignoredAssemblies = new List<string>
                {
                    "System.",
                    "Microsoft.",
                    "mscorlib",
                    "Splash.",
                    "Synenia.",
                };

            _mutex = new object();
            _entryAssembly = entryAssembly ?? Assembly.GetEntryAssembly();
        }

        /// <summary>
        /// Get and synchronize application information
        /// </summary>
        /// <returns>Structured application information</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ApplicationInfo GetApplicationInfo()
        {
            if (_applicationInfo == null)
                lock (_mutex)
                    if (_applicationInfo == null)
                        _applicationInfo = GetApplicationInfoInternal();

            return _applicationInfo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ApplicationInfo GetApplicationInfoInternal()
        {
            var entryAssembly = _entryAssembly;
            var version = entryAssembly.GetName().Version;
            var defaultInformationalVersion = $"{version.Major}.{version.Minor}.{version.Build}";

            var assemblyInformationalVersion =
                GetAssemblyAttribute<AssemblyInformationalVersionAttribute>(entryAssembly)?.InformationalVersion ?? defaultInformationalVersion;

            var split = assemblyInformationalVersion.Split('+');
            var length = split[0];
            var shortInformationalVersion = split[0];
            if (split.Length > 1)
            {
                shortInformationalVersion += "[" + split[1].Substring(0, Math.Min(12, split[1].Length));
            }

            return new ApplicationInfo
            {
                Version = length,
                InformationalVersion = assemblyInformationalVersion ?? defaultInformationalVersion,
                ShortInformationalVersion = shortInformationalVersion
            };
        }

        /// <summary>
        ///     Gets the application assemblies information -> names, versions and MD5 checksums.
        /// </summary>
        /// <returns>List of application assemblies information</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ApplicationAssemblyInfo> GetApplicationAssembliesInfo()
        {
            var directory = Path.GetDirectoryName(_entryAssembly.Location);
            var filenames = new List<string>();

            try
            {
                filenames.AddRange(Directory.GetFiles(directory, "*.dll", SearchOption.AllDirectories));
            }
            catch (DirectoryNotFoundException)
            {
            }

            var applicationAssemblyInfos = new List<ApplicationAssemblyInfo>();

            foreach (var filename in filenames)
            {
                try
                {
                    var assemblyName = AssemblyName.GetAssemblyName(filename);
                    var ignored = false;
                    foreach (var ignoredAssemblyName in _ignoredAssemblies)
                    {
                        if (assemblyName.Name.StartsWith(ignoredAssemblyName))
                        {
                            ignored = true;
                            break;
                        }
                    }

                    if (ignored) continue;

                    var fileVersion = FileVersionInfo.GetVersionInfo(filename);
                    applicationAssemblyInfos.Add(new ApplicationAssemblyInfo
                    {
                        AssemblyName = assemblyName.Name,
                        AssemblyVersion = assemblyName.Version.ToString(),
                        ProductName = fileVersion.ProductName,
                        ProductVersion = fileVersion.ProductVersion.ToString(),
                        MD5 = CalculateMD5(filename)
                    });
                }
                catch (BadImageFormatException)
                {
                }
            }

            return applicationAssemblyInfos;
        }

        /// <summary>
        /// Private method needed to calculate MD5 checksum of library file 
        /// </summary>
        /// <param name="filePath">Location of the file</param>
        /// <returns>MD5 checksum</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string CalculateMD5(string filePath)
        {
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(File.ReadAllBytes(filePath));
                var builder = new StringBuilder(hash.Length * 2);
                foreach (var b in hash)
                {
                    builder.AppendFormat("{0:x2}", b);
                }

                return builder.ToString();
            }
        }

        /// <summary>
        /// Get custom attribute of application entry assembly
        /// </summary>
        /// <typeparam name="T">Custom attribute type</typeparam>
        /// <param name="assembly">Application entry assembly</param>
        /// <returns>Found custom attribute or null</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T GetAssemblyAttribute<T>(Assembly assembly)
        {
            return (T)(assembly.GetCustomAttributes(typeof(T), true).SingleOrDefault());
        }
    }
}
