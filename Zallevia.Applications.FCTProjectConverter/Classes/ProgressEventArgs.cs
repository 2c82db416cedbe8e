/*
 * Event data for progress notifications: a progress number and, optionally, the component it
 * refers to. The one-argument constructor leaves Component null.
 */
using System;
using Zallevia.Applications.FCTProjectConverter.FCT;

namespace Zallevia.Applications.FCTProjectConverter.Classes
{
    public class ProgressEventArgs : EventArgs
    {
        public double Progress { get; private set; }

        public FCTComponent Component { get; private set; }

        public ProgressEventArgs(double progress) : this(progress, null) { }

        public ProgressEventArgs(double progress, FCTComponent component)
        {
            Progress = progress;
            Component = component;
        }
    }
}
