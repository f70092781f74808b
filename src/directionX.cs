/// <summary>
/// Horizontal step sign of the player: PlayerBehaviour casts it to int.
/// </summary>
public enum directionX
{
    left = -1,
    none = 0,
    right = 1
}
