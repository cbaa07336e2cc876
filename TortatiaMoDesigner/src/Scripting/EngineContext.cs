using Jint;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortatia.MoDesigner.Scripting
{
    /// <summary>
    /// Single script engine shared by all evaluation, with a stack of variable scopes that Save and
    /// Restore push and pop.
    /// </summary>
    public class EngineContext
    {
        static EngineContext()
        {
            Current = new EngineContext();
        }

        private EngineContext()
        {
            Context = new Stack<VarContext>();
            CurrentContext = new VarContext();
            Engine = new JintEngine();
            // The embedded script runs once before any expression is evaluated, so its definitions
            // are visible to all expressions.
            Engine.Execute(Resource.MoDesignerJavascript);
        }

        public static EngineContext Current { get; }

        private Stack<VarContext> Context { get; }

        private VarContext CurrentContext { get; set; }

        private IEngine Engine { get; }

        /// <summary>
        /// Each Save must be paired with a Restore; the new scope starts as a copy of the current
        /// one so outer variables stay readable.
        /// </summary>
        public void Save()
        {
            Context.Push(CurrentContext);
            CurrentContext = new VarContext(CurrentContext);
        }

        /// <summary>
        /// Pushes outer values back into the engine for names the inner scope touched. Names first
        /// set in the inner scope stay in the engine with their inner value, because only names
        /// known to the outer scope are reset.
        /// </summary>
        public void Restore()
        {
            var oldContext = CurrentContext;
            CurrentContext = Context.Pop();
            foreach (var varName in oldContext.GetVariableNames())
            {
                if (CurrentContext.HasVariable(varName))
                {
                    SetGlobalVariable(varName, CurrentContext.GetVariableValue(varName));
                }
            }
        }

        /// <summary>
        /// Evaluation or assignment failures are swallowed, leaving the variable unchanged.
        /// </summary>
        public void SetVariable(string variable, string expression)
        {
            try
            {
                var value = Evaluate<object>(expression);
                SetVariableValue(variable, value);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes both the scope record and the engine global, so Restore can later put the outer
        /// value back.
        /// </summary>
        public void SetVariableValue(string variable, object value)
        {
            try
            {
                CurrentContext.SetVariable(variable, value);
                SetGlobalVariable(variable, value);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Null, empty or failing expressions all give default(T), for example false for bool and 0
        /// for int.
        /// </summary>
        public T Evaluate<T>(string expression)
        {
            try
            {
                if (!string.IsNullOrEmpty(expression))
                {
                    return Engine.Evaluate<T>(expression);
                }

                return default(T);
            }
            catch (Exception)
            {
            }

            return default(T);
        }

        private void SetGlobalVariable(string variable, object value)
        {
            Engine.SetValue(variable, value);
        }

        protected class VarContext
        {
            public VarContext()
            {
                Variables = new Dictionary<string, object>();
            }

            public VarContext(VarContext context) : this()
            {
                foreach (var variable in context.Variables.ToList())
                {
                    Variables[variable.Key] = variable.Value;
                }
            }

            private Dictionary<string, object> Variables { get; }

            public bool HasVariable(string name)
            {
                return Variables.ContainsKey(name);
            }

            public object GetVariableValue(string name)
            {
                return Variables[name];
            }

            public IEnumerable<string> GetVariableNames()
            {
                return Variables.Keys.ToList();
            }

            public void SetVariable(string variable, object value)
            {
                Variables[variable] = value;
            }

            public List<KeyValuePair<string, object>> GetVariableEntries()
            {
                return Variables.ToList();
            }
        }
    }
}
