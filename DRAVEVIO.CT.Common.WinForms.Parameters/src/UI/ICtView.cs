/*
 * Contract for a view that raises an event when its GUI is being disposed and another, with
 * AuthenticationEventArgs, when authentication changes.
 */
using System;
using Evolve.Security.Users;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.UI
{
    public interface ICtView
    {
        event EventHandler GuiDisposing;
        event EventHandler<AuthenticationEventArgs> AuthenticationChanged;
    }
}
