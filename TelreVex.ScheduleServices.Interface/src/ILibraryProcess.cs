/*
 * Contract for a process that runs a KCSRequest under a Guid instance id, raises CurrentOperation
 * events, and exposes a settable StopProcess flag.
 */
using System;
using TelreVex.Interface;
using TelreVex.Interface.Services;

namespace TelreVex.ScheduleServices.Interface
{
    public interface ILibraryProcess
    {
        
        KCSResponse Execute(KCSRequest request,Guid InstanceProcess);
        event CurrentOperation OnCurrentOperation;
        string Name { get;}
        string Description { get;}
        bool StopProcess
        {
            get;
            set; 
        }
    }
    public delegate void CurrentOperation(ICurrentEvent data);
}
