using System.Reflection;
using System.Security.Cryptography;
using Synenia.SoftwareManager.Utils;
using System.Runtime.CompilerServices;

namespace Synenia.SoftwareManager.AppInfo
{
    public class ApplicationAssemblyInfo
    {
        public string AssemblyName { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string AssemblyVersion { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string ProductName { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string ProductVersion { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string MD5 { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
