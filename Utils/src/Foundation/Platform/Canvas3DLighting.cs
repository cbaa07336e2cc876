namespace Foundation.Platform;

/// <summary>
/// Lighting preset, in the order of the settings form's list (Classic, Studio); Model and
/// Offices keep the model's own lights.
/// </summary>
public enum Canvas3DLighting
{
    Model,
    Studio,
    Offices = Model
}
