/// <summary>
/// Two enums: a character state and a terrain kind.
/// </summary>
public enum State
{
    Idle,
    Charge,
    Hit,
    Fly,
    CaveTransition,
    Dead,
    Won
}

public enum TerrainType
{
    Ice,
    Stone,
    Spikes,
    Volcano,
    Danger,
    Avalanche,
    Plain
}
