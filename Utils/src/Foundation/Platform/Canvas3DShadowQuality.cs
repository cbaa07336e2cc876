namespace Foundation.Platform;

/// <summary>
/// Quality of realistic shadows, in the order of the settings form's list (Low, Medium, High);
/// Normal is the default, the middle step.
/// </summary>
public enum Canvas3DShadowQuality
{
    Off,
    Medium,
    High,
    Normal = Medium
}
