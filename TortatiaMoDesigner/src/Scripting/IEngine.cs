namespace Tortatia.MoDesigner.Scripting
{
    /// <summary>
    /// The script engine behind EngineContext.
    /// </summary>
    internal interface IEngine
    {
        void Execute(string source);

        void SetValue(string name, object value);

        T Evaluate<T>(string expression);
    }
}
