/// <summary>
/// Default is zero, so an unset openType value reads as Default.
/// </summary>
public enum openType
{
    Default = 0,
    Scale = 1,
    Gradient = 2,
}
