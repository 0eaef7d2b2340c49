/// <summary>
/// Player gender values, with UNKNOW first so it is the zero default.
/// </summary>
public enum Gender
{
	UNKNOW,
	MALE,
	FEMALE
}
