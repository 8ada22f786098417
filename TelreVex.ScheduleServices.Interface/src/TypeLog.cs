/*
 * Log entry kinds, with start and end pairs for operations and execution.
 */
using System;

namespace TelreVex.ScheduleServices.Interface
{
    public enum TypeLog
    {
        Exception,
        CurrentOperation,
        StartOperation,
        EndOperation,
        StartExecute,
        EndExecute
    }
    
}
