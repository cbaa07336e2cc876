namespace Utils.AddIns;

/// <summary>
///     Une classe <c>BaseObject</c> est une classe de base.
/// </summary>
public class BaseObject
{
    //**********************************
    // Constructors
    //**********************************
    /// <summary>
    ///     Constructeur de BaseObject
    /// </summary>
    public BaseObject()
    {
    }
}
