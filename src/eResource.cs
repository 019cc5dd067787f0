/// <summary>
/// Resource kinds: Coin is zero, and so the default, and Gem is one.
/// </summary>
public enum eResource
{
    Coin,
    Gem
}
