/*
 * Contracts for pushing an operation's events to a monitoring client: operation name, error code,
 * process instance, message and XML data.
 */
using System;
using System.Net.Mail;

namespace TelreVex.Interface.Services
{
    public interface IClientMonitor
    {
        void ReceiveCurrentOperation(ICurrentEvent OperationData);
    }
    public interface ICurrentEvent
    {
        string Operation { get; }
        int ErrorCode { get; }
        Guid InstanceProcess { get; }
        string DescriptionMessage { get; }
        string XmlData { get; }
    }
}
