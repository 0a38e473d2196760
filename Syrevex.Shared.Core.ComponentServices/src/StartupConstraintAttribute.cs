/*
 * Lets a class state, one or more times, which other type its startup depends on and whether it
 * runs before or after it. The other type is given either as a Type or as a full-name string.
 */
using System;

namespace Syrevex.Shared.Core.ComponentServices
{
    public enum DependencyType
    {
        /// <summary>
        /// Only before and after are distinct values, so every alias below compares equal to after.
        /// </summary>
        before, after,
        // Each of these names orders the task after the one it depends on.
        After = after, RunAfter = after, Success = after, UI_DEPENDENCY = after, STARTUP_ORDERING = after
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class StartupConstraintAttribute : Attribute
    {
        private string _dependsOn;
        private DependencyType _dependencyType;

        public StartupConstraintAttribute(Type dependsOn, DependencyType mustRunBeforeOrAfter)
        {
            // Only the full name is stored, so giving a Type or its full-name string yields the
            // same DependsOn, and a null Type throws here.
            this._dependsOn = dependsOn.FullName;
            this._dependencyType = mustRunBeforeOrAfter;
        }

        /// <summary>
        /// The task runs after dependsOn.
        /// </summary>
        public StartupConstraintAttribute(Type dependsOn) : this(dependsOn, DependencyType.After)
        {
        }

        public StartupConstraintAttribute(string fullName, DependencyType mustRunBeforeOrAfter)
        {
            this._dependsOn = fullName;
            this._dependencyType = mustRunBeforeOrAfter;
        }

        public string DependsOn { get { return this._dependsOn; } }
        public DependencyType BeforeOrAfter { get { return this._dependencyType; } }
    }
}
