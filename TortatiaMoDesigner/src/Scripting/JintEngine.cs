using Jint;
using System;

namespace Tortatia.MoDesigner.Scripting
{
    internal class JintEngine : IEngine
    {
        private readonly Engine _engine;

        public JintEngine()
        {
            _engine = new Engine();
        }

        public void Execute(string source)
        {
            _engine.Execute(source);
        }

        public void SetValue(string name, object value)
        {
            _engine.SetValue(name, value);
        }

        /// <summary>
        /// Arrays are cast directly because Convert.ChangeType cannot convert them; any other
        /// failure gives default(T).
        /// </summary>
        public T Evaluate<T>(string expression)
        {
            try
            {

                var value = _engine.Evaluate(expression).ToObject();
                if (value == null)
                {
                    return default(T);
                }

                if (value.GetType().IsArray)
                {
                    return (T) value;
                }
                return (T) Convert.ChangeType(value, typeof(T));
            }
            catch (Exception)
            {
            }

            return default(T);
        }
    }
}
