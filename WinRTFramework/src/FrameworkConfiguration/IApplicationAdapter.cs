/*
 * Application lifecycle events the framework listens to; the containers hand this adapter to the
 * navigation manager.
 */
using System;
using WinRTFramework.Common;

namespace WinRTFramework.FrameworkConfiguration
{
    public interface IApplicationAdapter
    {
        event EventHandler BeforeSuspend;
        event EventHandler<ResumePreviousAppState> AfterResume;
    }
}
