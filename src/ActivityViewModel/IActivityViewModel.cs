/*
 * Contract for the launcher's observable state. Its launcher and server details are settable.
 * Session records are added, updated and ended through method calls, and callbacks take a property
 * name or a session id.
 */
using System;

namespace Launcher.Services.ActivityViewModel
{
    public interface IActivityViewModel
    {
        Action<string> OnPropertyChanged { get; set; }
        Action<Guid> OnUserSessionChanged { get; set; }

        ActiveUserSession[] UserSessions { get; }

        bool IsReconnecting { get; set; }

        bool IsShuttingDown { get; set; }
        string LauncherName { get; set; }
        string BootstrapStep { get; set; }

        string ServerHost { get; set; }

        string ServerVersion { get; set; }

        bool LauncherIsDisabled { get; set; }

        string LauncherVersion { get; set; }

        void AddUserSession(ActiveUserSession userSession);

        void UpdateUserSessionState(Guid userSessionId, string state);

        void UserSessionEnded(Guid userSessionId);
    }
}
