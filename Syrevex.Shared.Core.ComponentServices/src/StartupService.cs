/*
 * Runs startup tasks in three passes: every task is started, then all are executed, then all are
 * stopped. Tasks come from AddTask and from the types listed by StartupClassAttribute on the
 * assemblies the ComponentManager singleton has loaded. StartupConstraintAttribute on those types
 * gives before/after rules. OrderByConstrains follows these rules to create the declared tasks and
 * append them after the ones added directly.
 */
using System;
using System.Collections.Generic;

namespace Syrevex.Shared.Core.ComponentServices
{
    public class StartupService : IStartupService
    {
        #region  IStartupService Members

        public StartupService()
        {
        }
		
        public void AddTask(IStartupTask task)
        {
            _tasks.Add(task);
            // The type is also queued in _starts so the ordering pass removes it;
            // ProcessAttributes records it in runTasks, so it is not instantiated a second time.
            _starts.Add(task.GetType());
        }


        public void Execute()
        {
            // Ordering must come first because it creates the attribute-declared tasks and appends
            // them to _tasks.
            ProcessAttributes();

            _tasks.ForEach((task) => { task.Start(); });
            _tasks.ForEach((task) => { task.Execute(); });
            _tasks.ForEach((task) => { task.Stop(); });
            _tasks.Clear();
        }
        #endregion

        private void ProcessAttributes()
        {
            Dictionary<string, Type> runTasks = new Dictionary<string, Type>();
            Dictionary<string, List<string>> constraints = new Dictionary<string, List<string>>();
            foreach (IStartupTask task in _tasks)
            {
                Type t = task.GetType();
                // Directly added tasks count as already run, so any constraint naming them is met
                // at once.
                runTasks[t.FullName] = t;
            }
            CollectTasks(constraints);
            OrderByConstrains(runTasks, constraints);
        }

        private void CollectTasks(Dictionary<string, List<string>> constraints)
        {
            // LoadedAssemblies stays null until ComponentManager.BuildApplication has run, so the
            // foreach below needs that call to have happened first.
            ComponentManager cm = ComponentManager.GetInstance();
            IList<System.Reflection.Assembly> assys = cm.LoadedAssemblies;

            foreach (System.Reflection.Assembly asm in assys)
            {
                Attribute startupAttrib = Attribute.GetCustomAttribute(asm, typeof(StartupClassAttribute), false);

                if (startupAttrib != null)
                {
                    StartupClassAttribute attrib = startupAttrib as StartupClassAttribute;
                    foreach (Type t in attrib.Types)
                    {
                        _starts.Add(t);
                        if (!constraints.ContainsKey(t.FullName))
                        {
                            constraints.Add(t.FullName, new List<string>());
                        }

                        object[] dattribs = t.GetCustomAttributes(typeof(StartupConstraintAttribute), false);

                        foreach (object obj in dattribs)
                        {
                            StartupConstraintAttribute cons = (StartupConstraintAttribute)obj;
                            DependencyType bfaf = cons.BeforeOrAfter;

                            // After: t waits for DependsOn, so DependsOn goes into t's own
                            // requirement list.
                            if (DependencyType.After == bfaf)
                            {
                                if (!constraints[t.FullName].Contains(cons.DependsOn))
                                {
                                    constraints[t.FullName].Add(cons.DependsOn);
                                }
                            }
                            else
                            {
                                // Before: the rule is inverted so that DependsOn waits for t; the
                                // entry is created even when DependsOn is not itself a startup
                                // type.
                                if (!constraints.ContainsKey(cons.DependsOn))
                                {
                                    constraints.Add(cons.DependsOn, new List<string>());
                                }
                                List<string> deps = constraints[cons.DependsOn];
                                if (!deps.Contains(t.FullName))
                                {
                                    deps.Add(t.FullName);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void OrderByConstrains(Dictionary<string, Type> runTasks, Dictionary<string, List<string>> constraints)
        {
            // A dependency that is neither run nor waiting to start never becomes available, so it
            // does not hold a task back; circular dependencies still hang startup.
            while (_starts.Count > 0)
            {
                // Example: A declares After B, so constraints[A] = [B] and _starts = [A, B]. A is
                // blocked because B is unrun and queued, so position moves to 1. B has no
                // requirements and is taken. The next outer pass takes A, which gives the order B,
                // then A.
                int position = 0;
                while (position < _starts.Count)
                {
                    bool added = true;
                    Type startType = _starts[position];
                    string cname = startType.FullName;
                    if (constraints.ContainsKey(cname))
                    {
                        List<string> typesRequired = constraints[cname];
                        foreach (string req in typesRequired)
                        {
                            // A requirement only blocks while it is both unrun and still queued;
                            // names are compared as full type names.
                            if (!runTasks.ContainsKey(req) && _starts.Exists((t) => t.FullName == req))
                            {
                                added = false;
                                break;
                            }
                        }
                    }

                    if (added)
                    {
                        // Removing shifts the list, so position does not advance here. A duplicate
                        // type is dropped later without a second instance, because runTasks
                        // already holds its name.
                        _starts.Remove(startType);

                        if (!runTasks.ContainsKey(cname))
                        {
                            runTasks.Add(cname, startType);

                            IStartupTask task = Activator.CreateInstance(startType) as IStartupTask;
                            _tasks.Add(task);
                        }
                    }
                    else
                    {
                        position++;
                    }
                }
            }
        }

        private List<IStartupTask> _tasks = new List<IStartupTask>();
        private List<Type> _starts = new List<Type>();

    }

}
