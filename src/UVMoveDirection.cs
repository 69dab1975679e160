/// <summary>
/// Lists four move directions; Left is value 0, so it is the default.
/// </summary>
public enum UVMoveDirection
{
    Left,
    Right,
    Up,
    Down
}
