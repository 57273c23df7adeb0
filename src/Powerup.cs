/// <summary>
/// Lists the two powerup kinds; Light is 0 and Spread is 1.
/// </summary>
public enum Powerup {Light, Spread};
