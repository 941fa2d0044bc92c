/// <summary>
/// Parameterless callback of the pay bridge.
/// </summary>
public delegate void Callback();
