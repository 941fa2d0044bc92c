/// <summary>
/// Receives the cross-promotion SDK's callbacks; GlobalManager keeps one.
/// </summary>
public class CrossPromoDelegate
{
}
