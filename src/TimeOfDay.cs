/// <summary>
/// Two states with fixed values, Day as 0 and Night as 1.
/// </summary>
public enum TimeOfDay
{
	Day = 0,
	Night = 1
}
