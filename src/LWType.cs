/// <summary>
/// Declares no named values, yet a variable of it holds any int.
/// </summary>
public enum LWType
{
}
