/// <summary>
/// What a GeneralTrap does when it fires and restores.
/// </summary>
public enum trapType
{
    moveX,
    moveY,
    spike,
    laser,
    triggerObject,
    dissapear,
    appear,
    triggerObjects,
    animate
}
