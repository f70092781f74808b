/// <summary>
/// The delayed action of a SuddenMove; Jump and Shrink index its action list, none runs nothing.
/// </summary>
public enum SuddenActions
{
    Jump = 0,
    Shrink = 1,
    none = 2
}
