/*
 * Contract for a service that registers a monitor client by URL and reports process instances.
 */
using System;
using System.Collections.Generic;

namespace TelreVex.Interface.Services
{
    public interface IServiceMonitor
    {
        void SetMonitorEvent(string UrlIClientMonitor);
        List<LibraryProcessInfo> GetAllInstanceProcess();
        LibraryProcessInfo GetInstanceProcess(Guid InstanceProcess);
    }
}
