namespace Foundation.Platform;

/// <summary>
/// Material finish, in the order of the settings form's list (Matte, Satin, Painted steel).
/// </summary>
public enum Canvas3DMaterialFinish
{
    None,
    Glossy,
    Steel,
    PaintedSteel = Steel
}
