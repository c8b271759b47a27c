/*
 * Contract that returns details about the application and a list of details for each assembly.
 */
using System.Collections.Generic;

namespace Synenia.SoftwareManager.AppInfo
{
    public interface IApplicationInfoService
    {
        ApplicationInfo GetApplicationInfo();
        List<ApplicationAssemblyInfo> GetApplicationAssembliesInfo();
    }
}
