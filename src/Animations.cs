/// <summary>
/// Animation states: walking, and paired start and end states for gun and explore.
/// </summary>
public enum Animations
{
	walk,
	gunStart,
	gunEnd,
	exploreStart,
	exploreEnd
}
