/// <summary>
/// Vertical step sign of the player: PlayerBehaviour casts it to int.
/// </summary>
public enum directionY
{
    down = -1,
    none = 0,
    up = 1
}
