/*
 * Defines the contract for a handler that reports the uint AppId it serves and processes an
 * AppDataEvent with an IProtocolContext.
 */
using Calabash.Platform.Protocol.ServerContract;

namespace Platforms.YY.AppHandler
{
    internal interface IAppHandler
    {
        uint AppId { get; }

        void HandlerMessage(AppDataEvent appEvent, IProtocolContext context);
    }
}
